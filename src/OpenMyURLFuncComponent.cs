/*
 * Handles NGUI clicks on a UILabel by resolving a url from the text under the last hit point. If
 * that gives nothing, it falls back to scanning the label text for url tags. It then notifies the
 * onClick subscriber with this GameObject.
 */
using UnityEngine;
using System.Text.RegularExpressions;

//自定义url的功能
public class OpenMyURLFuncComponent : MonoBehaviour 
{
	 public delegate void VoidDelegate(GameObject go); 
     public VoidDelegate onClick; 	
	 public string url = string.Empty;
	 public bool isAutoGetUrl = true;
	  void OnClick()
	  {
		UILabel lb = GetComponent<UILabel>();
		if(lb != null)
		{
			// url is overwritten on every click, so a value set in the inspector does not survive
			// a click on a label.
			url = lb.GetUrlAtPosition(UICamera.lastHit.point);
			if(isAutoGetUrl)
			{
				//需要自动来获取url时
				if(url == string.Empty || url == null){
					Regex regex=new Regex(@"\[url=.*?\]");
					MatchCollection matches= regex.Matches(lb.text);
				    foreach (Match item in matches)
				     {
				           if(item.Success)
				           {
							// Strips the 5-character "[url=" prefix and the closing "]". Example:
							// "[url=abc]" has length 9, and Substring(5, 3) gives "abc". With
							// several tags, the last match wins.
							url=item.ToString().Substring(5,item.Length-6);
				           }
				     }
				}
			}		
				// Only reached when a UILabel exists, so with no label the callback never fires.
				if (onClick != null)
	               {		
	                   onClick(gameObject);
	               }
		}
	  }
	
}
