using Sce.PlayStation.Core;   // SCE.PSE.Core.Component

using Sce.PlayStation.HighLevel.GameEngine2D;   // SCE.PSE.Core.Component


namespace Syvatro
{
    /// <summary>
    /// Holds the scene name for the stage; it takes no part in execution, triggers or drawing.
    /// </summary>
    public class ChariSceneName : ChariObject
    {
        /// <summary>
        /// Starts empty, so callers get "" rather than null until a name is set.
        /// </summary>
        public string mSceneName ="";

        public ChariSceneName()
        {
            setType((int)CHARI_OBJECT_TYPE_ENUM.CHARI_OBJECT_TYPE_SCENE_NAME);
            setExecutionOrder(-1);
            setTriggerOrder(-1);
            setDrawOrder(-1);
            setDrawLowerOrder(-1);
            setDrawTextOrder(-1);

            mSceneName = "";
        }

        //--------------------------------------------------------------------------
        // 外部インターフェース

        /**
          * @brief シーン名を取る
          * @return シーン名を返す
        */
        public string getSceneName() { return mSceneName; }

        /**
         * @brief シーン名を取る
         * @return シーン名を返す
        */
        public string getSceneNameCStr()
        {
            return mSceneName;
        }

        //--------------------------------------------------------------------------
        /**
         * @brief シーン名を設定するためのインターフェース
         * @param sceneName シーン名
        */
        public void setSceneName(string sceneName)
        {
            mSceneName = sceneName;
        }


        /// <summary>
        /// The copy keeps the name; the offset does not apply to it.
        /// </summary>
        public override ChariObject onDupeWithOffset(ref Vector2 offset)
        {
            ChariSceneName pSceneName = new ChariSceneName();
            pSceneName.setSceneName(mSceneName);
            return pSceneName;
        }
    }
}
