using UnityEngine;


/*******************************************
 * 菜单状态，状态机之桥梁
 * 
 */
public class MenuState : FSMState
{

     /// <summary>
     /// Set in Awake so the ID is valid before Ctrl.Start registers this state.
     /// </summary>
     void Awake() {
        stateID = StateID.Menu;
    }

}
