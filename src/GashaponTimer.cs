using System.Collections;
using UnityEngine;

public class GashaponTimer : TimerEvents {

    public Gashapon gashapon;

    /// <summary>
    /// Polls once a second, after a one-second delay, and ends once the machine reports it is open.
    /// </summary>
    public override IEnumerator Timer() {
        //wait one second Before you start counting
        yield return new WaitForSeconds(1);

        bool repeat = true;
        while (repeat) {
            gashapon.CheckTimer();
            if (gashapon.gashaponStatus) {
                repeat = false;
            }
            //else wait one more second and try again
            yield return new WaitForSeconds(1);
        }
    }
}
