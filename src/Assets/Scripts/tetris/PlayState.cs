/*
 * State that sets its stateID to Play in Awake, before registration.
 */
using UnityEngine;



/*******************************************
 * 初始状态，状态机之桥梁
 * 
 */

public class PlayState : FSMState {

     void Awake() {
        stateID = StateID.Play;
    }

}
