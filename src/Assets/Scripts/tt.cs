/*
 * A component whose Btn_Exit method quits the application.
 */
using UnityEngine;

public class tt : MonoBehaviour {
    // 退出游戏
    public void Btn_Exit()
    {
        Application.Quit();
    }
}
