using UnityEngine;


/*******************************************
 * 状态基类，状态机之桥梁
 * 
 */
public class FSMState : MonoBehaviour
{
    /// <summary>
    /// Subclasses set this in Awake. It keys the FSMSystem dictionary.
    /// </summary>
    protected StateID stateID;

    public StateID ID { get { return stateID; } }

    protected Ctrl ctrl;

    public void SetCtrl(Ctrl ctrl_)
    {
        ctrl = ctrl_;
    }
}
