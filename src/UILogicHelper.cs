/*
 * Static hub for UI helpers that depend on game logic. Outside code plugs in behaviour by
 * assigning the public static delegates. Each wrapper calls its delegate when one is set, and a
 * few fall back to built-in quality colours or return input unchanged. GetAtlasByName,
 * GetItemBgType, GetItemFlagType, InitItemAtlas and the atlas shader methods call their delegate
 * without a null check, so the delegate must be assigned first. InitShader must also run before
 * the atlas shader methods, which assign the cached shaders.
 */
using UnityEngine;


/// <summary>
///  ui 逻辑辅助类
///  将非UI外部依赖的 UI通用函数部分，如Icon,Label,
///  装入UILogicHelper方便逻辑调用
/// </summary>

public class UILogicHelper : MonoBehaviour
{
    public delegate UIAtlas           delegateGetAtlasByName(string _name);
    public static delegateGetAtlasByName m_delegateGetAtlasByName = null;
    
	public delegate UIBagItem.EItemBgType      delegateGetItemBgType(System.Guid id, uint defId = 0);
	public static delegateGetItemBgType   m_delegateGetItemBgType;      //system

	public delegate UIBagItem.EItemFalgType      delegateGetItemFlagType(System.Guid id, uint defId = 0);
	public static delegateGetItemFlagType   m_delegateGetItemFlagType;      //system

	public delegate string      delegateGetUIStringById(string id);
	public static delegateGetUIStringById   m_delegateGetUIStringById;      //system

    public static Shader _GreyShader;           //系统 Shader
    public static Shader _NormalShader;
    public static void InitShader()
    {
        _GreyShader =  Shader.Find("_Grey Colored (SoftClip)");
        _NormalShader = Shader.Find("Unlit/Transparent Colored");
    }


	public delegate void                delegatePlaySound(uint id);
	public static delegatePlaySound m_delegatePlaySound;

    //品质颜色
    public delegate Color               delegateGetQualityColor(uint _quality, bool _isPartner);
    public static delegateGetQualityColor m_delegateGetQualityColor;
    /// <summary>
    /// The fallback maps quality 1 to 7 to colours; anything else is white. Partner values are
    /// first reduced by GetPartnerQuality(_, true), so a partner value of 3 is coloured as quality
    /// 2.
    /// </summary>
    public static Color GetQualityColor(uint _quality, bool _isPartner = false)
    {
        if (m_delegateGetQualityColor != null)
        {
            return m_delegateGetQualityColor(_quality, _isPartner);
        }
        uint qlt = _quality;
        if (_isPartner)
        {
            qlt = GetPartnerQuality(_quality, true);
        }
        switch (qlt)
        {
            case 1: return Color.white;
            case 2: return new Color32(72, 179, 72, 255);
            case 3: return new Color32(62, 137, 199, 255);
            case 4: return new Color32(163, 73, 164, 255);
            case 5: return new Color32(255, 127, 39, 255);
            case 6: return new Color32(255, 0, 0, 255);
            case 7: return new Color32(255, 0, 0, 255);
        }
        return Color.white;
    }


    public delegate uint                delegateGetPartnerQuality(uint _color, bool _needTrans);
    public static delegateGetPartnerQuality m_delegateGetPartnerQuality;
    public static uint GetPartnerQuality(uint _color, bool _needTrans = false)//_needTrans：101转1
    {
        if (m_delegateGetPartnerQuality != null)
        {
            return m_delegateGetPartnerQuality(_color, _needTrans);
        }

        if (_needTrans == false)
            return _color;

        // Subtracts 1, 2, 3 … from the value while possible. The result is the smallest n with
        // n(n+1)/2 ≥ _color. Traces: 1 gives 1, 3 (3−1−2=0) gives 2, 4 (4−1−2=1, 1<3) gives 3. 0
        // returns 0.
        uint nClrTemp = 1;
        uint nColor = _color;
        while (true)
        {
            if (nColor >= nClrTemp)
            {
                nColor = nColor - nClrTemp;
                nClrTemp++;
            }
            else if (nColor == 0)
                return nClrTemp - 1;
            else
                return nClrTemp;
        }
    }

    
    //Get color of quality
    public delegate string    delegateGetQualityColorMore(string _str, uint _quality, bool _General, bool _isPartner);
    public static delegateGetQualityColorMore m_delegateGetQualityColorMore;
    /// <summary>
    /// Wraps _str in NGUI colour tags. The general set resets to white with [FFFFFF]. The other set
    /// closes with [-], which restores the previous colour, and uses different greens and oranges
    /// for qualities 2 and 5. Quality 1 and unknown values return _str untouched.
    /// </summary>
    public static string GetQualityColor(string _str, uint _quality, bool _General = true, bool _isPartner = false)
    {
        if (m_delegateGetQualityColorMore != null)
        {
            return m_delegateGetQualityColorMore(_str, _quality, _General, _isPartner);
        }
        uint nQuality = _quality;
        if (_isPartner)
        {
            nQuality = GetPartnerQuality(_quality, true);
        }
        if (_General)
        {

            switch (nQuality)
            {
                case 1: return _str;
                case 2: return "[48B348]" + _str + "[FFFFFF]";
                case 3: return "[3E89C7]" + _str + "[FFFFFF]";
                case 4: return "[A349A4]" + _str + "[FFFFFF]";
                case 5: return "[FF7F27]" + _str + "[FFFFFF]";
                case 6: return "[FF0000]" + _str + "[FFFFFF]";
                case 7: return "[FF0000]" + _str + "[FFFFFF]";
                default: return _str;
            }
        }
        else
        {
            switch (nQuality)
            {
                case 1: return _str;
                case 2: return "[1dff00]" + _str + "[-]";
                case 3: return "[3E89C7]" + _str + "[-]";
                case 4: return "[A349A4]" + _str + "[-]";
                case 5: return "[ffea00]" + _str + "[-]";
                case 6: return "[FF0000]" + _str + "[-]";
                case 7: return "[FF0000]" + _str + "[-]";
                default: return _str;
            }
        }

    }




	public static UIAtlas m_atlasItemIconOld;
	public static UIAtlas m_atlasItemIconNew;
	public delegate void  SetIconInfo(uint _type, uint _definid, uint _count, UIIconComponent _icon);
	public static SetIconInfo m_SetIcon;

    public static void ChangeAtlasGreyShader(string _atlasName)
    {
		// Unity appends "(Clone)" to instantiated object names, so it is removed before the atlas
		// is looked up by name.
		_atlasName = _atlasName.Replace("(Clone)", string.Empty);
        if (m_delegateGetAtlasByName.Invoke(_atlasName) == null)
        {
            return;
        }
        // Sets the shader on the atlas's own sprite material, so every widget drawn with that
        // atlas turns grey, not just one. The atlas is resolved twice through the delegate.
        m_delegateGetAtlasByName.Invoke(_atlasName).spriteMaterial.shader = UILogicHelper._GreyShader;
    }
    public static void DestroyGreyAtlasClone(string _atlasName)
    {
        _atlasName = _atlasName.Replace("(Clone)", string.Empty);
        if (m_delegateGetAtlasByName.Invoke(_atlasName) == null)
        {
            return;
        }
        // Puts the normal shader back on the shared atlas material, undoing ChangeAtlasGreyShader
        // for every widget using it.
        m_delegateGetAtlasByName.Invoke(_atlasName).spriteMaterial.shader = UILogicHelper._NormalShader;
    }

    public static string GetZhongWenShuZi(int i)
    {
        // Splits a localised '|'-separated list. Indexes 0 to 10 are accepted, so the string needs
        // at least i+1 entries. Anything outside that range logs an error and returns an empty
        // string.
        string[] ChileseWords = LogicHelper.GetUIStringById("CHILESE_NUMS").Split(new char[]{ '|'});
        if (i > 10 || i < 0)
        {
            Debug.LogError("error");
            return string.Empty;
        }
        return ChileseWords[i];
    }

    public static UIAtlas GetAtlasByName(string name)
    {
         return m_delegateGetAtlasByName(name);
    }
    /// <summary>
    /// Loads each item atlas only while its field is null, so repeated calls cost nothing after the
    /// first success.
    /// </summary>
    public static void InitItemAtlas()
    {
        if (UILogicHelper.m_atlasItemIconOld == null)
        {
            UILogicHelper.m_atlasItemIconOld = UILogicHelper.m_delegateGetAtlasByName("Atlas_Items");
        }
        if (UILogicHelper.m_atlasItemIconNew == null)
        {
            UILogicHelper.m_atlasItemIconNew = UILogicHelper.m_delegateGetAtlasByName("Atlas_Items1");
        }
    }

	public static UIBagItem.EItemBgType GetItemBgType(System.Guid guid, uint defid = 0)
	{
		return m_delegateGetItemBgType(guid, defid);
	}
	public static UIBagItem.EItemFalgType GetItemFlagType(System.Guid guid, uint defid = 0)
	{
		return m_delegateGetItemFlagType(guid, defid);
	}
	public static void PlaySoundById(uint id)
	{
		// Playing a sound is optional: with no delegate assigned the call does nothing.
		if(m_delegatePlaySound == null)
			return;
		m_delegatePlaySound(id);
	}
    public static uint GetPartnerQualityByItemQuality(uint _itemQuality)
    {
        // For q > 0 the loop sums q + (q−1) + … + 1 = q(q+1)/2 and then subtracts q−1. Example: q
        // = 3 gives 6 − 2 = 4, and q = 1 gives 1. q = 0 returns 0 unchanged.
        uint nPartnerQuality = _itemQuality;
        if(_itemQuality > 0)
        {
            uint nMyCount = 0;
            while (_itemQuality >= 1)
            {              
                nMyCount += _itemQuality;
                _itemQuality -= 1;         
            }
            nMyCount = nMyCount - (nPartnerQuality - 1);
            nPartnerQuality = nMyCount;
        }
        return nPartnerQuality;
    }


	public delegate string    delegateGetText(string strItemInfo, int nIndex);
	public static delegateGetText m_delegateGetText;
	public static string GetUrlTextInLable(string strOldText, int nIndex = -1)
    {
		// Without a delegate the text is returned unchanged.
		if (m_delegateGetText == null) {
			return strOldText;		
		}
		return m_delegateGetText(strOldText, nIndex);
    }


}
