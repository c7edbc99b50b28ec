/*
 * A component holding one MissionStats in a private, inspector-editable field.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class MissionActive : MonoBehaviour
{
    [SerializeField] MissionStats data;
}
