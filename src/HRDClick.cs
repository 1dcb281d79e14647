/*
 * Turns a press-and-release drag on one puzzle block into a one-cell move request to its
 * HuaRongDao. It also keeps the grid cells and world position the block returns to when the puzzle
 * resets.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class HRDClick : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private HuaRongDao _parent;
    /// <summary>
    /// The grid cells this block occupies; HuaRongDao.Move replaces this list on each accepted
    /// move.
    /// </summary>
    public List<HRDPos> posUsing;
    List<HRDPos> beginPosUsing;

    Vector3 rawPos;
    Vector3 endPos;
    Vector3 beginPos;

    public void Sets(HuaRongDao parent,List<HRDPos> positions)
    {
        _parent = parent;
        posUsing = positions;
        beginPosUsing = positions;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        rawPos = Input.mousePosition;
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        ClickUp();
    }

    void ClickUp()
    {
        if (_parent == null)
            return;
        // Screen-space drag between press and release.
        float x = Input.mousePosition.x - rawPos.x;
        float y = Input.mousePosition.y - rawPos.y;

        // The larger axis picks the direction, and a tie goes vertical: a drag of (30,-10) calls
        // Move(this,1,0), (5,-40) calls Move(this,0,-1), and zero drag does nothing.
        if (Mathf.Abs(x) > Mathf.Abs(y))
        {
            if (x > 0)
                _parent.Move(this, 1, 0);
            else
                _parent.Move(this, -1, 0);
        }
        else
        {
            if (y > 0)
                _parent.Move(this, 0, 1);
            else if (y < 0)
                _parent.Move(this, 0, -1);
        }
    }

    /// <summary>
    /// 设置开始的位置
    /// </summary>
    public void SetBeginPos()
    {
        beginPos = transform.position;
    }

    /// <summary>
    /// 回到走动前的位置
    /// </summary>
    public void ReturnToBegin()
    {
        transform.position = beginPos;
        posUsing = beginPosUsing;
    }
}
