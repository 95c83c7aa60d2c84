/*
 * Keeps the names of side skins, top skins and billboard textures, plus the pixel sizes of side
 * skins and billboards by index. The static methods find the first instance through the object
 * tree's root and forward to it, returning null lists or zero sizes when none is found. Size
 * setters grow their list by at most one entry per call. Size getters return zero for any index
 * outside the list, and the billboard draw code treats that as a reason to draw nothing.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;   // SCE.PSE.Core.Component
using Sce.PlayStation.HighLevel.GameEngine2D;   // SCE.PSE.Core.Component

namespace Syvatro
{
    public class ChariSkinTexture : ChariObject
    {
        // スキン名リスト
        public List<string> mSideSkinNameList;
        public List<string> mTopSkinNameList;
        public List<string> mBillboardNameList;

        // スキンテクスチャサイズリスト
        public List<Vector2> mSideSkinSizeList;
        public List<Vector2> mBillboardSizeList;

        public ChariSkinTexture()
        {
            setType((int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_SKIN_TEXTURE);
            setExecutionOrder(-1);
            setTriggerOrder(-1);
            setDrawOrder(-1);
            setDrawLowerOrder(-1);
            setDrawTextOrder(-1);

            mSideSkinNameList = new List<string> ();
            mTopSkinNameList = new List<string> ();
            mBillboardNameList = new List<string> ();

            mSideSkinSizeList = new List<Vector2> ();
            mBillboardSizeList = new List<Vector2> ();
        }

        // ■ 外部インターフェース


        public void setSideSkinNameList(List<string> stringList)
        {
            // The caller's strings are copied into the owned list, replacing earlier names, so
            // later changes to the passed list do not show here; the top and billboard setters
            // below work the same way.
            mSideSkinNameList.Clear();
            foreach (var i in stringList)
            {
                mSideSkinNameList.Add(i);
            }
        }

        public void setTopSkinNameList(List<string> stringList)
        {
            mTopSkinNameList.Clear();
            foreach (var i in stringList)
            {
                mTopSkinNameList.Add(i);
            }
        }


        public void setBillboardNameList(List<string> stringList)
        {
            mBillboardNameList.Clear();
            foreach (var i in stringList)
            {
                mBillboardNameList.Add(i);
            }
        }

        public void setSideSkinSize(int index, int width, int height)
        {
            // Appends one zero entry when the index is at or past the end, so sizes must be set in
            // index order. With two entries, index 2 appends and is set, while index 4 appends one
            // entry and the assignment at 4 is out of range.
            if (mSideSkinSizeList.Count <= index)
            {
                mSideSkinSizeList.Add(Vector2.Zero);
            }

            mSideSkinSizeList[index] = new Vector2(width, height);
        }

        public void getSideSkinSize(int index, ref float width, ref float height)
        {
            // Any index outside the list, negative ones included, yields 0 by 0.
            if (index < 0 || index >= mSideSkinSizeList.Count)
            {
                width = height = 0.0f;
                return;
            }
            width = mSideSkinSizeList[index].X;
            height = mSideSkinSizeList[index].Y;
        }

        public void setBillboardSize(int index, int width, int height)
        {
            // Grows the same way as setSideSkinSize, one entry per call.
            if (mBillboardSizeList.Count <= index)
            {
                mBillboardSizeList.Add(Vector2.Zero);
            }

            mBillboardSizeList[index] = new Vector2(width, height);
        }

        public void getBillboardSize(int index, ref float width, ref float height)
        {
            if (index < 0 || index >= mBillboardSizeList.Count)
            {
                width = height = 0.0f;
                return;
            }
            width = mBillboardSizeList[index].X;
            height = mBillboardSizeList[index].Y;
        }


        /// <summary>
        /// Null when there is no root or no skin texture object in the tree.
        /// </summary>
        public static ChariSkinTexture getChariSkinTexture()
        {
            ChariComponent root = ChariComponent.getRoot();
            ChariSkinTexture skinTexture = (ChariSkinTexture)
                (root != null ? root.getTypedFirstObject(CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_SKIN_TEXTURE) : null);
            return skinTexture;
        }
        
        // ■ staticメソッド

        public static List<string> getSideSkinNameListStatic()
        {
            ChariSkinTexture skinTexture = getChariSkinTexture();
            // Returns the live owned list, not a copy, or null when no registry exists.
            return (skinTexture != null ? skinTexture.mSideSkinNameList : null);
        }

        public static List<string> getTopSkinNameListStatic()
        {
            ChariSkinTexture skinTexture = getChariSkinTexture();
            return (skinTexture != null ? skinTexture.mTopSkinNameList : null);
        }

        public static List<string> getBillboardNameListStatic()
        {
            ChariSkinTexture skinTexture = getChariSkinTexture();
            return (skinTexture != null ? skinTexture.mBillboardNameList : null);
        }

        public static void setSideSkinSizeStatic(int index, int width, int height)
        {
            ChariSkinTexture skinTexture = getChariSkinTexture();
            if (skinTexture != null)
            {
                skinTexture.setSideSkinSize(index, width, height);
            }
        }

        public static void getSideSkinSizeStatic(int index, ref float width, ref float height)
        {
            ChariSkinTexture skinTexture = getChariSkinTexture();
            if (skinTexture != null)
            {
                skinTexture.getSideSkinSize(index, ref width, ref height);
            }
            else
            {
                // With no registry both outputs are zeroed, the same as the out-of-range case.
                width = height = 0.0f;
            }
        }

        public static void setBillboardSizeStatic(int index, int width, int height)
        {
            ChariSkinTexture skinTexture = getChariSkinTexture();
            if (skinTexture != null) skinTexture.setBillboardSize(index, width, height);
        }


        public static void getBillboardSizeStatic(int index, ref float width, ref float height)
        {
            ChariSkinTexture skinTexture = getChariSkinTexture();
            if (skinTexture != null) skinTexture.getBillboardSize(index, ref width, ref height);
            else width = height = 0.0f;
        }
    }
}
