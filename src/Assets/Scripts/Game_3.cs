/*
 * Declares an empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
public class Game_3 : MonoBehaviour
{
}
