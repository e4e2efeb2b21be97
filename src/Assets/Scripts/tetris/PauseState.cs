/*
 * State that sets its stateID to Pause in Awake, before registration.
 */
using UnityEngine;


/*******************************************
 * 暂停状态，状态机之桥梁
 * 
 */
public class PauseState : FSMState
{

     void Awake() {
        stateID = StateID.Pause;
    }

}
