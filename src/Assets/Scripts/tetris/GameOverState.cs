/*
 * State that sets its stateID to GameOver in Awake, before registration.
 */
using UnityEngine;


/*******************************************
 * 游戏失败状态，状态机之桥梁
 * 
 */
public class GameOverState : FSMState
{


     void Awake() {
        stateID = StateID.GameOver;
    }


}
