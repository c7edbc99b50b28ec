/*
 * Shows a dog's name and level and animates a row of power LEDs. The LEDs first show the current
 * power, then step up toward the new power. FillInfo stores the values that the enable-time
 * coroutine reads, so it must be called before the object is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class TrainingResult : MonoBehaviour
{
    public TextMeshProUGUI dogName;
    public TextMeshProUGUI dogLevel;
    public PowerLED[] powerLEDS;

    int myPower;
    int myLevel;
    int temporalPower;

    [SerializeField]
    ActionCostData actionData;

    /// <summary>
    /// The call clears all LEDs so that a reused panel starts dark. It keeps power, level and the
    /// new power for AnimatePower.
    /// </summary>
    public void FillInfo(ref string name, ref int level, ShibaClasses.Classes myClass, ref int power, int temporalPower)
    {
        dogName.text = name;
        dogLevel.text = "LV:" + level;

        for (int i = 0; i < powerLEDS.Length; i++)
        {
            powerLEDS[i].TurnLED(false);
        }

        this.myPower = power;
        this.myLevel = level;
        this.temporalPower = temporalPower;
    }

    void OnEnable()
    {
        StartCoroutine(AnimatePower());
    }

    IEnumerator AnimatePower()
    {

        // Power is scaled against the level's maximum and rounded up. For example, power 50 with a
        // maximum of 100 gives ceil(450 / 100) = ceil(4.5) = 5 lit LEDs.
        int convertPower = Mathf.CeilToInt((myPower * 9f)/ actionData.GetMaxPowerToLevel(ref myLevel));
        print("Poder actual: " + convertPower);
        int count = 0;
        for (int i = 0; i < convertPower; i++)
        {
            // Indexes past the LED array are skipped, but count still advances, so the second pass
            // can start beyond the last LED.
            if (i < powerLEDS.Length)
                powerLEDS[i].TurnLED(true);
            count = i + 1;
        }
        yield return new WaitForSeconds(1f);

        convertPower = Mathf.CeilToInt((temporalPower * 9f)/ actionData.GetMaxPowerToLevel(ref myLevel));
        print("Poder nuevo: " + convertPower);
        // The second pass starts at count, the first index the first pass left unlit. Each step
        // blinks off and on over 0.4 s and ends lit.
        for (int i = count; i < convertPower; i++)
        {
            if (i < powerLEDS.Length)
                powerLEDS[i].TurnLED(true);


            yield return new WaitForSeconds(0.2f);
            if (i < powerLEDS.Length)
                powerLEDS[i].TurnLED(false);

            yield return new WaitForSeconds(0.2f);
            if (i < powerLEDS.Length)
                powerLEDS[i].TurnLED(true);
        }
    }

}
