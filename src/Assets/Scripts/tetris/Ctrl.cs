/*
 * Sets up the Tetris state machine. Awake finds the Model and View by tag. Start registers every
 * FSMState component among the children with a new FSMSystem, passing this controller, and makes
 * MenuState current. The states set their stateID in their own Awake, which runs before this
 * Start.
 */
using UnityEngine;

/********************************************
 * 基于状态机开发
 * 功能：贴图状态机
 * 拥有模块：MenuState，PlayState, PauseState,GameOverState
 * 
 ***********************************************/
public class Ctrl : MonoBehaviour {

    [HideInInspector]
    public Model model;
    [HideInInspector]
    public View view;
    FSMSystem fsm;

    /// <summary>
    /// Model and View are found in Awake so they are set before any Start runs. Objects tagged
    /// "Model" and "View" must exist in the scene.
    /// </summary>
    void Awake() {

        //实例化Model
        model = GameObject.FindGameObjectWithTag("Model").GetComponent<Model>();

        //实例化View
        view = GameObject.FindGameObjectWithTag("View").GetComponent<View>();
    }
  
    void Start() {
        MakeFSM();
    }

    void Update() {

    }

    void MakeFSM() {//创建MVC

        fsm = new FSMSystem();
        FSMState[] states = GetComponentsInChildren<FSMState>();
     
        foreach (FSMState state in states) {
            // Each state is registered together with this controller.
            fsm.AddState(state, this);

        }

        MenuState menuState = GetComponentInChildren<MenuState>();
        fsm.SetCurrentState(menuState);

    }
}
