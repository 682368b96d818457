/*
 * Login screen controllers. UILoginComponent finds its buttons and labels by child path in Awake,
 * darkens the login label while it is pressed, and leaves click handling to callbacks given to
 * Init. It also exposes the register and change-password subpanels, switches all buttons on or off
 * together, and maps a server state index to a sprite. UILoginChangePwd finds its own inputs and
 * buttons by path and fills its texts from a string list.
 */
using UnityEngine;
using System.Collections.Generic;


public class UILoginChangePwd:MonoBehaviour
{
    public UIButton m_close;
    public UILabel m_title;
    public UIInput m_idInput;
    public UIInput m_passInput;
    public UIInput m_repassInput;
    public UIButton m_sureButton;
    /// <summary>
    /// Overwrites any inspector-assigned fields with these path lookups.
    /// </summary>
    private void Awake()
    {
        m_idInput =   transform.Find("BG/id/Input").GetComponent<UIInput>();
        m_passInput =  transform.Find("BG/pass/Input").GetComponent<UIInput>();
        m_repassInput =  transform.Find("BG/confirm/Input").GetComponent<UIInput>();
        m_close = transform.Find("BG/Close").GetComponent<UIButton>();
        m_sureButton = transform.Find("BG/LoginBtn").GetComponent<UIButton>();
    }

    /// <summary>
    /// Needs at least six entries, or indexing throws. Entry 4 goes to all three input labels.
    /// </summary>
    public void SetStr(List<string> _str)
    {
        transform.Find("BG/Title/Label").GetComponent<UILabel>().text = _str[0];
        transform.Find("BG/id").GetComponent<UILabel>().text = _str[1];
        transform.Find("BG/pass").GetComponent<UILabel>().text = _str[2];
        transform.Find("BG/confirm").GetComponent<UILabel>().text = _str[3];
        transform.Find("BG/id/Label").GetComponent<UILabel>().text = _str[4];
        transform.Find("BG/pass/Label").GetComponent<UILabel>().text = _str[4];
        transform.Find("BG/confirm/Label").GetComponent<UILabel>().text = _str[4];
        transform.Find("BG/LoginBtn/Label").GetComponent<UILabel>().text = _str[5];
    }
}

public class UILoginComponent : MonoBehaviour 
{
    /// <summary>
    /// Hidden in the inspector because Awake finds it by path anyway.
    /// </summary>
    [HideInInspector]
    public UIButton btn_AccoutManagement;
    private UIButton btn_Login;
    private UILabel text_Login;
    public UIButton btn_Logout;
    private UIButton btn_SelectServer;
    private UILabel m_serverLabel;
	private UISprite m_ServerSate;

    [HideInInspector]
    public UIRegisterComponent m_register;
    [HideInInspector]
    public UILoginChangePwd m_changePwd;
	/// <summary>
	/// Indexed by SetServerLabel's _index from 0 to 5. Several indexes share one sprite.
	/// </summary>
	private string[] stateStr = {
		"server_normal",
		"server_packed",
		"server_normal",
		"server_closed",
		"server_closed",
		"server_closed"
	};



    private void Awake()
    {
        btn_AccoutManagement = transform.Find("Login/btn_Accout Management").GetComponent<UIButton>();
        btn_Login = transform.Find("Login/btn_Login").GetComponent<UIButton>();

        text_Login = btn_Login.transform.Find("Label").GetComponent<UILabel>();
        text_Login.text = LogicHelper.GetUIStringById("Login_EnterGame");

        btn_Logout = transform.Find("Login/btn_Logout").GetComponent<UIButton>();
        btn_SelectServer = transform.Find("Login/btn_Select Server").GetComponent<UIButton>();
		m_ServerSate = btn_SelectServer.transform.Find("State").GetComponent<UISprite>();
        m_serverLabel = transform.Find("Login/btn_Select Server/Label").GetComponent<UILabel>();

        m_register = transform.Find("Register").GetComponent<UIRegisterComponent>();
        m_changePwd = transform.Find("ChangePassword").GetComponent<UILoginChangePwd>();

        // UIEventListener.Get adds a listener if none exists, and the assignment replaces any
        // earlier onPress.
        UIEventListener.Get(btn_Login.gameObject).onPress = LoginPress;
    }

    void LoginPress(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            // 52/255 on each channel gives a dark gray. Release tweens back to white, both over
            // 0.2 seconds.
            Color c = new Color(52f / 255, 52f / 255, 52f / 255);
            TweenColor.Begin(text_Login.gameObject, 0.2f, c);
        }
        else
        {
            Color c = new Color(255f / 255, 255f / 255, 255f / 255);
            TweenColor.Begin(text_Login.gameObject, 0.2f, c);
        }
    }


    /// <summary>
    /// Must run after Awake, which finds the buttons these callbacks are added to.
    /// </summary>
    public void Init(EventDelegate.Callback _onLogin , EventDelegate.Callback _onSelectServer
       , EventDelegate.Callback _onChangeID)
    {
        EventDelegate.Add(btn_Login.onClick, _onLogin);

        EventDelegate.Add(btn_SelectServer.onClick, _onSelectServer);

        // The change-id callback is wired to the logout button.
        EventDelegate.Add(btn_Logout.onClick, _onChangeID);
    }

    public void SetStr(string _login, string _selectServer, string _management)
    {
        btn_SelectServer.transform.Find("Label_Enter").GetComponent<UILabel>().text = _selectServer;
        // The account button's text goes to the first UILabel found on it or its children.
        btn_AccoutManagement.GetComponentInChildren<UILabel>().text = _management;
    }

    public void SetButtonEnable(bool _b)
    {
        // The null checks allow this call before Awake. Setting state as well as enabled shows the
        // disabled or normal color at once.
        if(btn_AccoutManagement != null)
        {
            btn_AccoutManagement.enabled = _b;
            btn_AccoutManagement.state = _b?UIButtonColor.State.Normal:UIButtonColor.State.Disabled;
        }

        if(btn_Login != null)
        {
            btn_Login.enabled = _b;
            btn_Login.state = _b ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
        }

        if(btn_Logout != null)
        {
            btn_Logout.enabled = _b;
            btn_Logout.state = _b ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
        }

        if(btn_SelectServer != null)
        {
            btn_SelectServer.enabled = _b;
            btn_SelectServer.state = _b ? UIButtonColor.State.Normal : UIButtonColor.State.Disabled;
        }
    }

    public void SetServerLabel(string _str,byte _index = 0)
    {
        m_serverLabel.text = _str;
		// _index must be 0 to 5, or the array index throws. The default 0 gives "server_normal".
		m_ServerSate.spriteName = stateStr[_index];
    }

    public void SetVisible(bool _b)
    {
        NGUITools.SetActive(gameObject,_b);
    }
}
