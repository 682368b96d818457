/*
 * Plays a step-by-step clear-result list. OnShow stores the item count and the titles. OnUpdate
 * then reveals one more result item about every 0.4 seconds and springs the scroll view to follow
 * it. When the last item is shown, the title switches to the done text and the scroll position is
 * reset.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UIDuplicateClearComponent : UIMaster
{
    private int _index=1;
    public List<UIDuplicateClearItemComponent> m_cleardupitems = new List<UIDuplicateClearItemComponent>();
    public UILabel m_title;
    public UIEventListener m_mask;
    private string _strDone;
    public UIScrollView m_scroll;
    private float _offset;

    private const int _MAXITEMNUM = 6;
    public UITable m_table;
    int _count;
    private float _timer = 0;

     int _tallCount;
    /// <summary>
    /// The parameter hides the _count field and is the index of the item to reveal. _tallCount adds
    /// extra offset for each revealed item whose second row is active.
    /// </summary>
    public void ClearDupItemScroll(int _count)
    {
        NGUITools.SetActive(m_cleardupitems[_count].gameObject, true);
        m_table.Reposition();
        if (_count>1 || (_count>0 && m_cleardupitems[_count].m_item2.activeSelf))
        {
            if (m_cleardupitems[_count].m_item2.activeSelf) {
               _tallCount++;
            }
            // Example: index 3 with no tall items gives y = 2*245 + 0 + 175 = 665.
            SpringPanel.Begin(m_scroll.gameObject, new Vector2(0, ( _count - 1) * 245 + _tallCount*175+175), 8f);
        }
    }

    protected override void OnAwake()
    {
        
    }

    protected override IEnumerator OnStart()
    {
        yield return true;
    }

    protected override void OnShow(params object[] _args)
    {
        // Argument layout: [0] mask click handler, [1] item count, [2] in-progress title, [3] done
        // text, which becomes the title directly when there is only one item.
        m_mask.onClick=(UIEventListener.VoidDelegate)_args[0];
        Debug.Log("count:"+(int)_args[1]);
        _count = (int)_args[1];
        if (_count == 1)
        {
            m_title.text = (string)_args[3];
        }
        else
        {
            m_title.text = (string)_args[2];
            _strDone = (string)_args[3];
        }
        
    }

    protected override void OnReShow()
    {    
    }

    protected override void OnUpdate()
    {
        // A single item never animates; reveals start at index 1 and stop once _index reaches
        // _count.
        if (_count > 1 && _index!=_count)
        {
            _timer += Time.deltaTime;
            if (_timer>0.4)
            {
                ClearDupItemScroll(_index);
                _index++;
                if (_index==_count)
                {
                    m_title.text = _strDone;
                    _tallCount = 0;
                    m_scroll.SetDragAmount(0, 1, false);
                }
                _timer = 0;
            }
        }
    }

    protected override void OnBeginDestroy()
    {
    }

    protected override void OnClose(params object[] _args)
    {
       ((CloseCallback)_args[0])(false);
    }

}
