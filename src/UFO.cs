using UnityEngine;

public class UFO : MonoBehaviour
{
}
