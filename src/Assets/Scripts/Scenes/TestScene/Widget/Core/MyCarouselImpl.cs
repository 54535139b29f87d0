/*
 * Carousel of pooled MyItem views that enlarges items by how close they are to the selected one.
 * Init(size) takes size items from the pool, names them by index and passes the list to the base
 * Init. For each item, actualizeItemState then sets scale, label colour and meta text from its
 * CarouselItemState.
 */
using UnityEngine;
using Assets.Scripts.Scenes.TestScene.Widget;
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Scenes.TestScene.Widget.Core
{
    public class MyCarouselImpl : MyCarousel<MyItem>
    {
        [SerializeField]
        private MyItemPool itemsPool;

        public void Init(int size)
        {
            itemsPool.Init();
            List<MyItem> initList = new List<MyItem>();
            for(int i = 0;i<size;i++)
            {
                MyItem item = itemsPool.TakeSlot();
                item.Name = i.ToString();
                initList.Add(item);
            }

            Init(initList);
        }

        protected override void actualizeItemState(
                MyItem targetItem, CarouselItemState targetItemState)
        {
            // relativeX is 1 at SelectFactor 0 and falls linearly to 0 at 2 and above. For
            // example, SelectFactor 0.5 gives (2 - 0.5) / 2 = 0.75 and a scale of 1.75.
            float relativeX =
                targetItemState.SelectFactor >= 2f
                        ? 0
                        : (2f - targetItemState.SelectFactor)
                                / 2f;

            float itemScale = 1f + 1f * relativeX;
            targetItem.transform.localScale = new Vector3(itemScale,itemScale,itemScale);
            targetItem.nameLabel.color = (targetItemState.Sellected) ? Color.white : Color.black;
            // The meta label shows relativeX rounded to two decimal places, for example 0.75.
            targetItem.metaLabel.text = Math.Round(relativeX, 2).ToString();
        }

        protected override void onChangeSelectedItem(MyItem item, int previousIndex, int selectedIndex)
        {
            Debug.LogError(item.Name + " (" + previousIndex + "->" + selectedIndex + ")");
        }
    }
}
