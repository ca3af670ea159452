using UnityEngine;

public class MeteorScript : MonoBehaviour
{
}
