/*
 * Pairs an item number with a zoom display type in one object.
 */
using UnityEngine;

public class ZoomItemInfo
{
    public int itemNo;
    public int zoomType;

    public ZoomItemInfo(int _itemNo, int _zoomType)
    {
        this.itemNo = _itemNo;
        this.zoomType = _zoomType;
    }
}
