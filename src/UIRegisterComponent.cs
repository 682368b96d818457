/*
 * Wraps an account form whose id and password inputs are found by child path under BG. One Init
 * overload only looks the widgets up and hides the quick-register, register, login and close
 * buttons. The other wires register, login and close clicks to handlers that pass the current
 * input values to caller-supplied callbacks. SetStr and SetAccount fill the labels and inputs.
 * Closing clears both inputs before hiding the object.
 */
using UnityEngine;

public class UIRegisterComponent : MonoBehaviour
{
  
    public UIInput m_idInput;
    public UIInput m_passInput;
    private UIButton m_register;
    private UIButton m_Login;
    public UIButton m_close;
    public UIButton m_leftButton;
    public UIButton m_centerButton;
    public UIButton m_rightButton;
    public UILabel m_title;

    public void Init()
    {
        m_idInput   = transform.Find("BG/id/Input").GetComponent<UIInput>();
        m_passInput = transform.Find("BG/pass/Input").GetComponent<UIInput>();
        m_leftButton = transform.FindChild("BG/QuikRegister").GetComponent<UIButton>();
        m_centerButton = transform.FindChild("BG/Register").GetComponent<UIButton>();

        // A UIEventListener is added only when the register button's object has none, so calling
        // Init again does not add a second one.
        if (m_centerButton.GetComponent<UIEventListener>() == null)
        {
            m_centerButton.gameObject.AddComponent<UIEventListener>();
        }

        m_title = transform.Find("BG/Title/Label").GetComponent<UILabel>();
        m_rightButton = transform.FindChild("BG/LoginBtn").GetComponent<UIButton>();
        m_close = transform.Find("BG/Close").GetComponent<UIButton>();
        NGUITools.SetActive(m_leftButton.gameObject, false);
        NGUITools.SetActive(m_centerButton.gameObject, false);
        NGUITools.SetActive(m_rightButton.gameObject, false);
        NGUITools.SetActive(m_close.gameObject, false);
    }

    /// <summary>
    /// Stores both callbacks; each click then passes m_idInput.value and m_passInput.value through
    /// unchanged, with no check for empty fields.
    /// </summary>
    public void Init(RegisterDelegate _Register, RegisterDelegate _Login)
    {
        m_idInput = transform.Find("BG/id/Input").GetComponent<UIInput>();
        m_passInput = transform.Find("BG/pass/Input").GetComponent<UIInput>();
        m_register = transform.Find("BG/Register").GetComponent<UIButton>();
        m_Login = transform.Find("BG/LoginBtn").GetComponent<UIButton>();
        m_close = transform.Find("BG/Close").GetComponent<UIButton>();
        EventDelegate.Add(m_register.onClick, OnClickRegister);
        EventDelegate.Add(m_Login.onClick, OnLogin);
        EventDelegate.Add(m_close.onClick, OnClickClose);
        m_pCallBack = _Register;
        m_pLoginCallBack = _Login;
    }

    /// <summary>
    /// Reads list entries 1, 2, 3 and 5: the id and pass captions, then the Label children under
    /// BG/id and BG/pass.
    /// </summary>
    public void SetStr(System.Collections.Generic.List<string> _str)
    {
        transform.Find("BG/id").GetComponent<UILabel>().text = _str[1];
        transform.Find("BG/pass").GetComponent<UILabel>().text = _str[2];
        transform.Find("BG/id/Label").GetComponent<UILabel>().text = _str[3];
        transform.Find("BG/pass/Label").GetComponent<UILabel>().text = _str[5];
    }
    RegisterDelegate m_pCallBack;
    RegisterDelegate m_pLoginCallBack;

    private void OnClickRegister()
    {
        // After the parameterless Init no callback is stored, so this click does nothing.
        if (m_pCallBack != null)
        {
            m_pCallBack(m_idInput.value, m_passInput.value);
        }
    }

    private void OnLogin()
    {
        if (m_pLoginCallBack != null)
        {
            m_pLoginCallBack(m_idInput.value, m_passInput.value);
        }
    }

    private void OnClickClose()
    {
        // Clearing the inputs before hiding means reopening the form starts blank.
        m_idInput.value = string.Empty;
        m_passInput.value = string.Empty;
        SetVisible(false);
    }

    public void SetVisible(bool _b)
    {
        NGUITools.SetActive(gameObject, _b);
    }

    public void SetAccount(string _id, string _pass)
    {
        m_idInput.value = _id;
        m_passInput.value = _pass;
    }


    public delegate void RegisterDelegate(string _id, string _pass);
}
