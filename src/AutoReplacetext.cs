/*
 * Inspector context-menu tools for the label text under this object. FindText gives each distinct
 * label text a key, writes the new keys as template lines to a file and, per BindStyle, replaces
 * or empties the labels. Awake later turns each recorded key back into text through UILogicHelper.
 * Recoverly restores the saved originals, FIndUITEXT and TB snapshot and rewrite label text, and
 * findallprefab counts label texts across UI prefabs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System;

/*
*  ���ܣ���ר���ڰ�UI���еı���ˢ�µĴ���
*/
public class AutoReplacetext : MonoBehaviour
{
	/// <summary>
	/// What FindText leaves in a label: OldName keeps its text, CodeName writes the generated key
	/// and NullName empties it; NullName also makes Awake fill only labels that are still empty.
	/// </summary>
	public enum BindStyle
	{
		OldName=0,
		CodeName=1,
		NullName=2
	}
	public bool m_Clear;
	public BindStyle m_style;
	private int index;
	/// <summary>
	/// findallprefab's tally, mapping each label text to its number of occurrences.
	/// </summary>
	Hashtable alltext;
	public List<UILabel>  m_text= new List<UILabel>();
	List<string> m_content = new List<string>();
	/// <summary>
	/// Keys index-aligned with m_text; Awake restores nothing unless both counts match.
	/// </summary>
	public List<string> m_mark=new List<string>();
	/// <summary>
	/// %s is replaced by the key and %t by the label's original text.
	/// </summary>
	string m_str = "<Name Key=\"%s\" Value=\"%t\"/>";
	/// <summary>
	/// FindText returns early while this is true and sets it to true when done, so it has to be
	/// cleared by hand before each run.
	/// </summary>
	public bool m_verify = true;
	/*
	 * ���һ��������Զ����Ұ���ͬ����ʾ��ʹ��Ԥ���д����ظ�������ʾ��
	 * �������ָ���ٵ��Ա༭���MonoBehavior�ű���ˢ����ʾ��
	 * ����ˢ�°�ťʱ����ǰ������������Ϊ���Զ���ԭ����ʾ�ϡ����������Ҫ��
	 * UI��Ԥ�кܶ����֡��ظ����ֵĸ��������ǻ���򵥵ķ�������ֵ
	 * 
	 * 
	 * UIˢ����Ϲ�����дһ��������Щ������Ҫ��
	 * ��ȡ��ԭ������Ҳ��ֱ��ˢ����Ϲ���ʱ�Զ���ȡ����ֵ��Ȼ�������м�¼�����Զ���ԭ��
	 * 
	 */
	//���ɹؼ��֣���������

	//ԭ����ʾ�ϲ���ˢ��ֵ
	public List<UILabel> m_label=new List<UILabel>();
	public List<string> m_ShowStr = new List<string>();

 


	[ContextMenu("����UI�ַ���")]
	void FindText()
	{
		m_label.Clear();
		m_ShowStr.Clear();

		// Texts found here take this fixed key instead of a generated one and are left out of the
		// written file.
		Hashtable exclude = new Hashtable();
		exclude.Add("ȷ��", "AUTOMATICBTNTEXT_OK");
		exclude.Add("����", "AUTOMATICBTNTEXT_DONE");
		exclude.Add("ȡ��", "AUTOMATICBTNTEXT_CANCEL");
		exclude.Add("��ȡ", "AUTOMATICBTNTEXT_LQ");

		//������������
		if(m_verify)
		{
			Debug.Log("��������m_verify����false");
			return;
		}
		foreach(Transform n in this.transform)
		{
			GetChildren(n);
		}
		Debug.Log("�ҵ���"+m_text.Count+"���ı�");

 

			//д�뵽D��
		string str = string.Empty;

		//����ظ����֣�����Ҫ��ͬ
		Hashtable Repetition = new Hashtable();

		for (int i = 0; i < m_content.Count; i++)
		{
			Debug.Log(m_content[i]);

			// A repeated text reuses the key of its first occurrence and gets an m_mark entry, but
			// its label text is left unchanged.
			if (Repetition.Contains(m_content[i]))
			{
				m_mark.Add((string)Repetition[m_content[i]]);
                continue;
			}

			 
				// Keys are numbered by position in m_content: for an object named Shop, the third
				// collected text gets ShopAUTOMATIC02.
				string PicText = this.name + "AUTOMATIC" + i.ToString("00");

				if (exclude.ContainsKey(m_content[i]))//�ַ�ӳ���ֵ�д���
				{
					PicText = (string)exclude[m_content[i]];
					 
				}
				else
				{//ֻ��ʾû��д��
					str += m_str.Replace("%s", PicText).Replace("%t", m_content[i]) + "\n";
				}

			if (m_style == BindStyle.OldName)
			{
				//��ԭ
			}
			else if (m_style == BindStyle.CodeName)//�������
			{
				m_text[i].text = PicText;
			}
			else //�����ַ�
			{
				 
				m_text[i].text = string.Empty;
			}

		
			// Both branches add exactly one m_mark entry per text, which keeps m_mark aligned with
			// m_text.
			m_mark.Add(PicText);

			Repetition.Add(m_content[i], PicText);

 
		}

		File.WriteAllText("D://text.txt", str);
		m_verify = true;
	}

	[ContextMenu("������UI�������ı�")]
	void ClearAlltext()
	{
		if (m_Clear)
		{
			// Starts at this object itself, so its own label is emptied too, unlike the other
			// walks, which start at the children.
			GetChildrenClear(this.transform);
		}
	}
	//������������
	void GetChildrenClear(Transform _transform)
	{
		UILabel lab =_transform.GetComponent<UILabel>();
		if (null != lab) //����UILabel
		{
			if (lab.text.Length > 0)//�������Ϊ��
			{
				lab.text = string.Empty;
			}
		}
		if (_transform.childCount > 0)//������������ѭ��
		{
			//������������
			foreach (Transform n in _transform)
			{
				GetChildrenClear(n);
			}
		}
	}

	//������������
	void GetChildren(Transform _transform)
	{
		// A non-empty label not in m_label goes into m_text, m_content and table (label to
		// original text); an empty or excluded label already in m_text is removed from m_text and
		// m_content at the same index.
		UILabel lab =_transform.GetComponent<UILabel>();
		if (null != lab) //����UILabel
		{
			if (lab.text.Length > 0 && !m_label.Contains(lab))//�������Ϊ��
			{
				m_text.Add(lab);
				m_content.Add(lab.text);
				table.Add(lab, lab.text);
			}
			else
			{
				if(m_text.Contains(lab))//���������ı�����������ı���ɾ��
				{
					for(int i=0;i<m_text.Count;i++)
					{
						if(lab.Equals(m_text[i]))
						{
							m_text.RemoveAt(i);
						
							m_content.RemoveAt(i);
						
							break;
						}
					}
				}
			}
		}
		if (_transform.childCount > 0)//������������ѭ��
		{
			//������������
			foreach (Transform n in _transform)
			{
				GetChildren(n);
			}
		}
	}
	void GetChildren2(Transform _transform)
	{
		UILabel lab =_transform.GetComponent<UILabel>();
		if (null != lab) //����UILabel
		{
			if (lab.text.Length > 0)//�������Ϊ��
			{
				m_label.Add(lab);
				m_ShowStr.Add(lab.text);
			}
		}
		if (_transform.childCount > 0)//������������ѭ��
		{
			//������������
			foreach (Transform n in _transform)
			{
				GetChildren2(n);
			}
		}
	}

	[ContextMenu("")]
	//��ȡUI�ϵ�����
	public void FIndUITEXT()
	{
		m_label.Clear();

		m_ShowStr.Clear();

		foreach (Transform n in this.transform)
		{
			GetChildren2(n);
		}

		Debug.Log("�ҵ���" + m_label.Count + "���ı�");

	}

	[ContextMenu("ͬ��UI�ϵ�����")]
	//��ȡUI�ϵ�����
	public void TB()
	{
		// Rewrites only when both lists have the same nonzero length.
		if (m_label.Count==m_ShowStr.Count&&m_label.Count>0)
		{
			for(int i=0;i<m_label.Count;i++)
			{
				m_label[i].text = m_ShowStr[i];
			}
		}
	}

	//�Զ��ָ�ԭ��ʾ
	void Awake()
	{
		if (m_text.Count == m_mark.Count)
		{
			for (int i = 0; i < m_text.Count; i++)
			{
				// NullName fills only labels that exist and are still empty; the other styles
				// overwrite every label.
				if (m_style == BindStyle.NullName)//����ǿյ�û������
				{
					if (null != m_text[i]&&m_text[i].text.Length == 0)
					{
						m_text[i].text = UILogicHelper.m_delegateGetUIStringById(m_mark[i]);
					}
				}
				else//��������»���ʾ
				{
					m_text[i].text = UILogicHelper.m_delegateGetUIStringById(m_mark[i]);
				}
			}
		}
	}

	[ContextMenu("ˢ������")]
	public void Reflash()
	{
		// Removes destroyed labels and their keys together; stepping i back rechecks the entry
		// that shifted into slot i.
		for (int i = 0; i < m_text.Count; i++)
		{
			if (null == m_text[i])
			{
				m_mark.RemoveAt(i);
				m_text.RemoveAt(i);
				i--;
			}
		}
	}

	// Use this for initialization
	void Start()
	{

	}

	#region ��ȡ������������

	void GetChildren1(Transform _transform)
	{
		UILabel lab =_transform.GetComponent<UILabel>();
		if (null != lab) //����UILabel
		{
			if (lab.text.Length > 0 )//�������Ϊ��
			{
				index++;
				Debug.Log(prefabname+"   ---------------    "+lab.text);
				if (!alltext.Contains(lab.text))
				{
					alltext.Add(lab.text, 1);
				}
				else
				{
					int curnum=(int)alltext[lab.text];
					alltext[lab.text] = ++curnum;
				}
			}
		}
		if (_transform.childCount > 0)//������������ѭ��
		{
			//������������
			foreach (Transform n in _transform)
			{
				GetChildren1(n);
			}
		}
	}
	string prefabname = string.Empty;

	//��������ui�е����֣���ȡԤ����
	[ContextMenu("��������ui�е�����")]
	public void findallprefab()
	{
		alltext = new Hashtable();
		index = 0;

		string  path =Application.dataPath+"/Resource/prefab/ui/";
	 
		string [] files =Directory.GetFiles(path,"*",SearchOption.AllDirectories);

		foreach(string  filename in files)
		{
			// Cutting at dataPath length minus 6 keeps the trailing Assets folder, giving a
			// lowercased path such as assets/resource/prefab/ui/a.prefab for LoadAssetAtPath.
			string fn = filename.Replace('\\', '/').Substring(Application.dataPath.Length - 6).ToLower();
			if (filename.EndsWith("prefab")&&!fn.Contains("atlas"))
			{
				GameObject ob = Resources.LoadAssetAtPath(fn, typeof(GameObject)) as GameObject;
				prefabname = ob.name;//Ԥ��������
				foreach(Transform trs in ob.transform )
				{
					GetChildren1(trs);
				}
			}
		}
		foreach (DictionaryEntry de in alltext)
		{
			Debug.Log(de.Key+"       "+de.Value);
		}
		Debug.Log("һ����"+index+"�������ı�");
			
	}

	#endregion

	#region Ԥ���д��ʵ��ĵ�ַ��ԭ��ʾ��¼��

	public Hashtable table = new Hashtable(); 
	/// <summary>
	/// Restores each label in table to its recorded text, then clears the lists, the keys and the
	/// table.
	/// </summary>
	[ContextMenu("��ԭUI����")]
	public void Recoverly()
	{
		m_text.Clear();
		m_content.Clear();
		m_mark.Clear();
		foreach(DictionaryEntry de in table)
		{
			UILabel lab = (UILabel)de.Key;
			lab.text = de.Value.ToString();
		}
		table.Clear();
	}
	#endregion

	 

}
