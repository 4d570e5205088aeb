/*
 * An empty MonoBehaviour that adds no fields, messages or behaviour.
 */
using UnityEngine;

public class Button_Press : MonoBehaviour
{
}
