/*
 * Simulates up to three touches with a mouse for testing. Holding the left button plus key 1, 2 or
 * 3 starts a touch in that slot at the mouse position, with fingerId 100+slot. The touch then
 * follows the mouse while both are held and stays put otherwise. Update moves each slot through
 * Began, Moved, Stationary and Ended, and a slot that was Ended is cleared on the next frame.
 * OnGUI draws a marker at each live touch, and GetTouchs returns the live ones.
 */
using UnityEngine;
using System.Collections.Generic;


public class MyTouch
{
    public Vector2 deltaPosition;
    public float changedTime;
    public int fingerId;
    public TouchPhase phase;
    public Vector2 position;
    public int tapCount;

    // 后天计算 只返回 Touch.deltaTimem
    public float deltaTime
    {
        get { return Time.realtimeSinceStartup - changedTime; }
    }

    // 设置 Touch 值
    public void SetTouch(Touch touch)
    {
        deltaPosition = touch.deltaPosition;
        // Backdates changedTime so deltaTime equals touch.deltaTime right now. At real time 10.0
        // with a delta of 0.016, changedTime becomes 9.984.
        changedTime = Time.realtimeSinceStartup - touch.deltaTime;
        fingerId = touch.fingerId;
        phase = touch.phase;
        position = touch.position;
        tapCount = touch.tapCount;
    }
}

public class PanelTouch : MonoBehaviour
{
    const int MAX_COUNT = 3;
    /// <summary>
    /// Holds exactly MAX_COUNT slots indexed by key number, so a touch keeps its slot index.
    /// </summary>
    List<MyTouch> m_touchList = new List<MyTouch>(MAX_COUNT);
    bool[] isDown = new bool[MAX_COUNT];

    void Awake()
    {
        // 静态初始化数据，防止后面的动态增加数据
        for (int i = 0; i < MAX_COUNT; i++)
        {
            m_touchList.Add(null);
        }
    }

    void Update()
    {
        bool hasMultitouch = Input.GetKey(KeyCode.Mouse0);
        for (int i = 0; i < MAX_COUNT; i++)
        {
            MyTouch touch = m_touchList[i];

            // An Ended phase is left visible for one frame before the slot is freed.
            if (touch != null && touch.phase == TouchPhase.Ended)
            {
                m_touchList[i] = touch = null;
            }
            bool mouseDown = Input.GetKey(KeyCode.Alpha1 + i);
            if (touch == null)
            {
                if (hasMultitouch)
                {
                    if (mouseDown)
                    {
                        // begin
                        touch = new MyTouch();
                        touch.fingerId = i + 100;
                        touch.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
                        touch.changedTime = Time.realtimeSinceStartup;
                        touch.tapCount = 1;
                        touch.phase = TouchPhase.Began;

                        m_touchList[i] = touch;
                    }
                }
            }
            else if (!mouseDown && Input.GetKeyUp(KeyCode.Alpha1 + i))
            {
                // stationary -> end
                touch.deltaPosition = Vector2.zero;
                touch.changedTime = Time.realtimeSinceStartup;
                // Releasing the key while the mouse is still held only parks the touch as
                // Stationary. It ends only if the mouse is up too.
                touch.phase = hasMultitouch ? TouchPhase.Stationary : TouchPhase.Ended;
            }
            else
            {
                // A touch follows the mouse only while both the mouse and its key are held;
                // otherwise its position and delta stay put.
                Vector2 pos = (hasMultitouch && mouseDown != false ?
                     new Vector2(Input.mousePosition.x, Input.mousePosition.y) : touch.position);

                touch.deltaPosition = pos - touch.position;
                touch.position = pos;

                if (touch.deltaPosition == Vector2.zero)
                {
                    touch.phase = TouchPhase.Stationary;
                }
                else
                {
                    touch.phase = TouchPhase.Moved;
                    // changedTime is reset only on movement, so deltaTime keeps growing while a
                    // touch stays Stationary.
                    touch.changedTime = Time.realtimeSinceStartup;
                }
            }
        }
    }

    void OnGUI()
    {
        for (int i = 0; i < MAX_COUNT; i++)
        {
            MyTouch touch = m_touchList[i];
            if (touch != null)
            {
                // GUI y runs top-down while mouse y runs bottom-up, so y is flipped against
                // Screen.height.
                GUILayout.BeginArea(new Rect(touch.position.x - 5, Screen.height - touch.position.y - 10, 100, 100));
                GUILayout.Label(((char)(0x2460 + (i))).ToString());
                GUILayout.EndArea();
            }
        }
    }

    /// <summary>
    /// Builds a new array each call with the non-null slots in slot order, empty when none are
    /// active.
    /// </summary>
    public MyTouch[] GetTouchs()
    {
        List<MyTouch> newList = new List<MyTouch>();
        for (int i = 0; i < MAX_COUNT; i++)
        {
            MyTouch touch = m_touchList[i];
            if (touch != null)
            {
                newList.Add(touch);
            }

        }
        return newList.ToArray();
    }
}
