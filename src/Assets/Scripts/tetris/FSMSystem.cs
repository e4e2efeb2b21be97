using System.Collections.Generic;
using UnityEngine;


/*******************************************
 * 状态机：保存所有状态和当前状态
 * 
 */
public class FSMSystem
{
    private Dictionary<StateID, FSMState> states = new Dictionary<StateID, FSMState>();

    private FSMState currentState;

    public void AddState(FSMState state, Ctrl ctrl)
    {
        state.SetCtrl(ctrl);
        // Indexer assignment: a state with an existing ID replaces the earlier one without an
        // error.
        states[state.ID] = state;
    }

    /// <summary>
    /// The state is stored as given. It is not checked against those added.
    /// </summary>
    public void SetCurrentState(FSMState state)
    {
        currentState = state;
    }
}
