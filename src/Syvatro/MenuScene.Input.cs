/*
 * Runs the menu scene's per-frame input and screen logic. Tick is the entry point: it finishes
 * initialisation if needed, scrolls the background sprites, then calls UpdateInput and Draw in
 * that order. UpdateInput dispatches on m_NowMode, and most screens follow the same pattern. A
 * slide-in value climbs to exactly 2.0, then the cursor may auto-step toward a loaded index, and
 * only then are buttons read. Unlock flows set bits in the shared FenlerenUserData and raise
 * MainScene's mNeedSave flag. Starting play is done by setting flags or fields on Game.Instance
 * rather than by switching scenes here.
 */
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sample;
using static Sample.Support;
using Sce.PlayStation.Core.Imaging;
using Sce.PlayStation.Core.Input;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;

namespace Syvatro
{
	public partial class MenuScene : Node
	{
        /// <summary>
        /// Advances the current menu screen by one step per call. Every counter and animation value
        /// here moves by a fixed amount per call, and dt is not read, so timing depends on how
        /// often Tick runs. Within each mode, at most one branch of its if/else chain runs per
        /// call, which is why animations block button input until they finish.
        /// </summary>
        public void UpdateInput(float dt)
        {
            // Fetched once per call and shared by every case. Writes to mGameData and mMiscData
            // below are not saved here. They only set mNeedSave, and in this method only the award
            // screen's exit calls gameDataSave.
            FenlerenUserData data = FenlerenUserData.getData();

            switch( m_NowMode )
            {
                case Mode.Mode_select://++モードセレクト画面
                    //クロス//タイトル

                    if( IsModeDirect == true )
                    {
                        // m_ModeSelectCounter counts calls, not time. m_ModeDirectType toggles
                        // between 0 and 1 on calls 8, 16, 24, 32 and 40.
                        m_ModeSelectCounter++;

                        if( m_ModeSelectCounter % 8 == 0 )
                        {
                            ++m_ModeDirectType;
                            this.m_ModeDirectType %= 2;
                        }

                        // After 40 calls ModeSelect runs once. The counter, type and flag are then
                        // cleared so the next Circle press restarts the sequence from zero.
                        if( m_ModeSelectCounter >= (8 * 5) )
                        {
                            ModeSelect();

                            this.m_ModeDirectType = 0;
                            this.m_ModeSelectCounter = 0;

                            IsModeDirect = false;
                        }
                    }
                    else
                    {
                        // Circle only starts the 40-call sequence. Because of the surrounding
                        // else, no other button is read until that sequence ends.
                        if( UserInput.Circle.Press )
                        {
                            this.m_ModeSelectCounter = 0;
                            this.m_ModeDirectType = 0;

                            IsModeDirect = true;

                            SoundSystem.Instance.Play( "SoundSE001.wav" );
                        }
                        else if( UserInput.Cross.Press == true )
                        {
                            // Only raises isTitleStart on Game.Instance. This method does not
                            // change m_NowMode for this button.
                            Game.Instance.isTitleStart = true;
                            SoundSystem.Instance.Play( "SoundSE002.wav" );
                        }
                        else if( UserInput.Up.Press == true )
                        {
                            SoundSystem.Instance.Play( "SoundSE004.wav" );

                            --m_ModeSelect;
                            // Up wraps to m_MaxModeSelect and Down wraps past it to 0, so
                            // m_MaxModeSelect is the last valid index, inclusive. For example,
                            // with a max of 4, pressing Up at 0 gives 4, and Down at 4 gives 0.
                            if( m_ModeSelect < 0 ) m_ModeSelect = m_MaxModeSelect;
                            HelpRefresh();
                        }
                        else if( UserInput.Down.Press == true )
                        {
                            SoundSystem.Instance.Play( "SoundSE004.wav" );

                            ++m_ModeSelect;
                            if( m_ModeSelect > m_MaxModeSelect ) m_ModeSelect = 0;
                            HelpRefresh();
                        }
                    }
                    break;

                case Mode.Stage_select://++ステージセレクト画面
                    //クロス  //モードセレクト画面へ

                    UserInput.UpdateRepeat( UserInput.Left, UserInput.Key.Left );
                    // Repeat state for Left and Right is updated on every call, even while the
                    // exit, slide-in or auto-move branches run. This keeps the IsRepeatCheck calls
                    // further down working from state refreshed on this call.
                    UserInput.UpdateRepeat( UserInput.Right, UserInput.Key.Right );

                    // Set by either Left or Right, even when the cursor is clamped, so
                    // StageSelectUpdate runs after every such press.
                    bool changeSelect = false;

                    // The exit animation has top priority. While isLockStageLogoExit is set, no
                    // other stage-select branch runs.
                    if( this.isLockStageLogoExit )
                    {
                        // The counter grows by 0.08 per call and first exceeds 2.0 after about 26
                        // calls. Since each call lifts the sprites by 20, they move roughly 520
                        // units up in total.
                        m_DirectExitCounter += 0.08f;

                        Vector2 pos = this.mspList[156].Position;
                        pos.Y -= 20.0f;
                        this.mspList[156].Position = pos;
                
                        // Tiles 43 through 49 (seven entries) move in step with mspList[156] so
                        // the group rises together.
                        for( int i = 0; i < 7; i++ )
                        {
                            pos = this.mspTileList[43 + i].Position;
                            pos.Y -= 20.0f;
                            this.mspTileList[43 + i].Position = pos;
                        }

                        // When the exit ends, the sprites are hidden and put back at fixed Y
                        // values of 200 and 280. The next time they are made visible, they appear
                        // at those positions rather than where the animation left them.
                        if( m_DirectExitCounter > 2.0f )
                        {
                            this.mspList[156].Visible = false;
                            pos = this.mspList[156].Position;
                            pos.Y = 200.0f;
                            this.mspList[156].Position = pos;

                            for( int i = 0; i < 7; i++ )
                            {
                                this.mspTileList[43 + i].Visible = false;
                                pos = this.mspTileList[43 + i].Position;
                                pos.Y = 280.0f;
                                this.mspTileList[43 + i].Position = pos;
                            }

                            m_DirectExitCounter = 0.0f;
                            this.isLockStageLogoExit = false;

                            // A non-zero m_LoadStageBack is copied into m_LoadStageSelect and then
                            // cleared, so it is used once. Zero means nothing is stored, which
                            // means index 0 can never be restored this way.
                            if( m_LoadStageBack != 0 )
                            {
                                m_LoadStageSelect = m_LoadStageBack;
                                m_LoadStageBack = 0;
                            }

                            // Re-enters stage select through ChangeMode once the exit animation
                            // has finished.
                            ChangeMode( Mode.Stage_select );
                        }
                    }
                    else if( m_DirectStageSelect < 2.0f )
                    {
                        // Slide-in: the step accumulates, capped at 0.8 per call. With a step of
                        // 0.08 the totals run 0.08, 0.24, 0.48, 0.80, 1.20, 1.68, 2.24, so the
                        // slide-in takes seven calls.
                        this.m_DirectStageSelectCount += m_DirectStageSelectCountST;

                        if( m_DirectStageSelectCount > 0.8f ) m_DirectStageSelectCount = 0.8f;

                        this.m_DirectStageSelect += this.m_DirectStageSelectCount;

                        // Snapping to exactly 2.0 matters because the branches below test
                        // m_DirectStageSelect == 2.0f. An overshoot left at 2.24 would skip
                        // auto-move and fall through to the input branches.
                        if( m_DirectStageSelect >= 2.0f )
                        {
                            m_DirectStageSelect = 2.0f;
                            this.m_DirectStageSelectCount = 0.0f;
                        }
                    }
                    else if( isAutoMoveStage == true && m_DirectStageSelect == 2.0f )
                    {
                        if( this.m_LoadStageSelect > this.m_StageSelect )
                        {
                            // StageSelectMoveUpdate is given the index being left, before the
                            // increment, in the same way the Left and Right handlers pass
                            // bufSelected.
                            this.StageSelectMoveUpdate( m_StageSelect );
                            ++this.m_StageSelect;

                            // On arrival the flag is cleared and StageSelectUpdate runs once, so
                            // the next call reaches the open-wait or input branches.
                            if( m_LoadStageSelect == m_StageSelect )
                            {
                                this.isAutoMoveStage = false;
                                this.StageSelectUpdate();
                            }
                        }
                        else
                        {
                            this.StageSelectMoveUpdate( m_StageSelect );
                            --this.m_StageSelect;
                            
                            if( m_LoadStageSelect == m_StageSelect )
                            {
                                this.isAutoMoveStage = false;
                                this.StageSelectUpdate();
                            }
                        }
                    }
                    else if( this.isSelect_OpenWait == true && m_LoadStageSelect == m_StageSelect && isMenuModeSelectLock == false )
                    {
                        // Negative m_StageSelect values select extra entries, where point =
                        // -m_StageSelect - 1. For example, -1 gives point 0 and tile 48, and -6
                        // gives point 5 and tile 43.
                        int point = m_StageSelect * -1 - 1;

                        this.mspList[156].Visible = true;
                        this.mspTileList[48 - point].Visible = true;
                        // Setting isMenuModeSelectLock makes this branch run only once. Later
                        // calls go to the lock branch below, which waits for a button.
                        isMenuModeSelectLock = true;

                        m_backSprite.Visible = true;
               
                        // Tile 42 turns red and tiles 0 through 25 drop to 0.25 alpha while the
                        // panel is shown. The lock branch restores both when it is dismissed.
                        this.mspTileList[42].Color = new Vector4( 1.0f, 0.0f, 0.0f, 1.0f );
                        for( int i = 0; i <= 25; i++ ) this.mspTileList[i].Color = new Vector4( 1.0f, 1.0f, 1.0f, 0.25f );

                    }
                    else if( this.isMenuModeSelectLock == true )
                    {
                        // Any of these ten buttons dismisses the panel. While none is pressed, the
                        // empty block keeps the screen waiting with no further action.
                        if( UserInput.Circle.Press == false && UserInput.Left.Press == false && 
                            UserInput.Right.Press == false && UserInput.Up.Press == false && 
                            UserInput.Down.Press == false && UserInput.Cross.Press == false && 
                            UserInput.Square.Press == false && UserInput.Triangle.Press == false && 
                            UserInput.TriggerR.Press == false && UserInput.TriggerL.Press == false )
                        {
                        }
                        else
                        {
                            isMenuModeSelectLock = false;

                            m_backSprite.Visible = false;

                            // Restores the tile colours that were changed when the panel opened:
                            // tile 42 back to opaque black and tiles 0 through 25 back to full
                            // alpha.
                            this.mspTileList[42].Color = new Vector4( 0.0f, 0.0f, 0.0f, 1.0f );
                            for( int i = 0; i <= 25; i++ ) this.mspTileList[i].Color = new Vector4( 1.0f, 1.0f, 1.0f, 1.0f );

                            // Only the open-wait path commits an unlock and starts the exit
                            // animation. A panel opened by a locked Circle press is just hidden.
                            if( this.isSelect_OpenWait == true )
                            {
                                this.isLockStageLogoExit = true;

                                int point = m_StageSelect * -1 - 1;

                                this.isSelect_OpenWait = false;
                                SoundSystem.Instance.Play( "SoundSE106.wav" );

                                // Records the unlock in two places. For example, point 2 sets bit
                                // 0x04 of mUnLockedExtraStage and bit 0 of mUnLockedArea2[2],
                                // which is the bit the Circle handler checks before entering an
                                // extra stage.
                                data.mGameData.mUnLockedExtraStage |= (uint)(0x01 << point);
                                data.mGameData.mUnLockedArea2[point] |= 0x01;
                                MainScene.getRoot().mNeedSave = true;
                            }
                            else
                            {
                                // Dismissal without open-wait only hides mspList[156] and tiles 43
                                // through 49. They keep their current positions because no exit
                                // animation ran.
                                this.mspList[156].Visible = false;
                                for( int i = 0; i < 7; i++ ) this.mspTileList[43 + i].Visible = false;
                            }
                        }
                    }
                    else
                    {
                        // Normal stage-select input. The else-if order means Circle wins over
                        // Cross, and Cross wins over Left and Right, when several fire in the same
                        // call.
                        if( UserInput.Circle.Press == true )
                        { //円 ★

                            if( m_StageSelect >= 0 ) {//ステージロゴなし

                                // Bit 0 of mUnLockedArea[m_StageSelect] gates entering a regular
                                // stage. Higher bits gate the individual parts on the next screen.
                                if( ( data.mGameData.mUnLockedArea[m_StageSelect] & 0x01 ) != 0x00 )
                                {//面解除済み★
                                    SoundSystem.Instance.Play( "SoundSE001.wav" );
                                    // Records whether the choice came from mUnLockedArea (false)
                                    // or mUnLockedArea2 (true) on MainScene's root.
                                    MainScene.getRoot().mSelectedIsExtraStage = false;

                                    // The part cursor starts at 0 with auto-move on, so the part
                                    // screen steps it from 0 up to m_LoadPartSelect after its
                                    // slide-in.
                                    isAutoMovePart = true;
                                    m_PartSelect = 0;
                                    ChangeMode( Mode.Part_select );
                                }
                                else
                                {
                                    SoundSystem.Instance.Play( "SoundSE003.wav" );
                                }
                            }
                            else
                            {
                                int point = m_StageSelect * -1 - 1;

                                // Extra entries are checked through mUnLockedArea2 indexed by
                                // point, the same array and bit that the open-wait unlock sets.
                                if( ( data.mGameData.mUnLockedArea2[point] & 0x01 ) != 0x00 )
                                {//面解除済み★
                                    SoundSystem.Instance.Play( "SoundSE001.wav" );
                                    MainScene.getRoot().mSelectedIsExtraStage = true;

                                    isAutoMovePart = true;
                                    m_PartSelect = 0;
                                    ChangeMode( Mode.Part_select );
                                }
                                else
                                {
                                    // A locked extra entry opens the same panel as the open-wait
                                    // path. Because isSelect_OpenWait stays false, dismissing it
                                    // unlocks nothing.
                                    SoundSystem.Instance.Play( "SoundSE003.wav" );

                                    this.mspList[156].Visible = true;
                                    this.mspTileList[48 - point].Visible = true;
                                    isMenuModeSelectLock = true;

                                    m_backSprite.Visible = true;
               
                                    this.mspTileList[42].Color = new Vector4( 1.0f, 0.0f, 0.0f, 1.0f );
                                    for( int i = 0; i <= 25; i++ ) this.mspTileList[i].Color = new Vector4( 1.0f, 1.0f, 1.0f, 0.25f );
                                }
                            }
                        }
                        else if( UserInput.Cross.Press == true )
                        { //クロス

                            // Resets input state before switching mode.
                            UserInput.AllReset();
                            SoundSystem.Instance.Play( "SoundSE002.wav" );
                            ChangeMode( Mode.Mode_select );
                        }
                        else if( UserInput.IsRepeatCheck( UserInput.Key.Left ) == true )
                        { //左//
                        
                            int bufSelected = m_StageSelect;
                            --m_StageSelect;
                            // The cursor is clamped to m_StageSelectMin and sound plays only when
                            // it actually moves. The minimum can be negative, which reaches the
                            // extra entries.
                            if( m_StageSelect < m_StageSelectMin ) {
                                m_StageSelect = m_StageSelectMin;
                            }
                            else {
                                SoundSystem.Instance.Play( "SoundSE004.wav" );
                            }

                            changeSelect = true;

                            if( bufSelected != m_StageSelect ) {
                                // Only a real move sets the slide-in step to 0.08 and informs
                                // StageSelectMoveUpdate of the old index. A clamped press skips
                                // both.
                                this.m_DirectStageSelectCountST = 0.08f;
                                StageSelectMoveUpdate( bufSelected );
                            }
                        }
                        else if( UserInput.IsRepeatCheck( UserInput.Key.Right ) == true )
                        { //右//

                            int bufSelected = m_StageSelect;
                            ++m_StageSelect;
                            if( m_StageSelect > m_StageSelectMax )
                            {
                                m_StageSelect = m_StageSelectMax;
                            }
                            else {
                                SoundSystem.Instance.Play( "SoundSE004.wav" );
                            }

                            changeSelect = true;

                            if( bufSelected != m_StageSelect ) {
                                this.m_DirectStageSelectCountST = 0.08f;
                                StageSelectMoveUpdate( bufSelected );
                            }
                        }
                        
                        // Runs after any Left or Right handling in this call, including clamped
                        // presses.
                        if( changeSelect == true ) StageSelectUpdate();
                    }

					break;

                case Mode.Part_select://++パートセレクト画面
                    //クロス  //ステージセレクト画面へ

                    UserInput.UpdateRepeat( UserInput.Left, UserInput.Key.Left );
                    UserInput.UpdateRepeat( UserInput.Right, UserInput.Key.Right );

                    // Same slide-in scheme as stage select, using m_DirectPartSelectCountST as the
                    // step. With 0.48, the step goes 0.48, then 0.8 (0.96 capped), then 0.8,
                    // giving totals of 0.48, 1.28 and 2.08, so it takes three calls. With 0.08 it
                    // takes seven calls.
                    if( m_DirectPartSelect < 2.0f )
                    {
                        this.m_DirectPartSelectCount += m_DirectPartSelectCountST;

                        if( m_DirectPartSelectCount > 0.8f ) m_DirectPartSelectCount = 0.8f;

                        this.m_DirectPartSelect += this.m_DirectPartSelectCount;

                        if( m_DirectPartSelect >= 2.0f )
                        {
                            m_DirectPartSelect = 2.0f;
                            this.m_DirectPartSelectCount = 0.0f;
                        }
                    }
                    else if( isAutoMovePart == true && m_DirectPartSelect == 2.0f )
                    {
                        // Auto-move is started by the stage screen's Circle handler with
                        // m_PartSelect at 0. It steps one part per call toward m_LoadPartSelect.
                        if( this.m_LoadPartSelect > this.m_PartSelect )
                        {
                            this.PartSelectMoveUpdate( m_PartSelect );
                            ++this.m_PartSelect;

                            if( m_LoadPartSelect == m_PartSelect )
                            {
                                this.isAutoMovePart = false;
                                this.PartSelectUpdate();
                            }
                        }
                        else
                        {
                            this.PartSelectMoveUpdate( m_PartSelect );
                            --this.m_PartSelect;
                            
                            if( m_LoadPartSelect == m_PartSelect )
                            {
                                this.isAutoMovePart = false;
                                this.PartSelectUpdate();
                            }
                        }
                    }
                    else
                    {
                        bool isChange = false;
                        if( UserInput.Circle.Press == true )
                        { //円 ★

                            if( m_StageSelect >= 0 ) {//ステージロゴなし

                                // Part m_PartSelect is playable if bit m_PartSelect of the stage's
                                // unlock word is set. For example, part 3 tests mask 8. The shift
                                // is done on ulong so the mask has the same width as the stored
                                // value.
                                if( ( data.mGameData.mUnLockedArea[m_StageSelect] & ( (ulong)1 << m_PartSelect ) ) != 0x00 )
                                {//面解除済み★
                                    MainScene.getRoot().mSelectedIsExtraStage = false;
                                    MainScene.getRoot().m_NowStage = 0;
                                    // The stage number is built as (stage + 1) * 10 + (part + 1).
                                    // For example, stage index 2 with part index 3 gives 34.
                                    MainScene.getRoot().m_NowStage += ( (m_StageSelect + 1) * 10);
                                    MainScene.getRoot().m_NowStage += (m_PartSelect + 1);

                                    SoundSystem.Instance.Play( "SoundSE001.wav" );
                                    Game.Instance.isGameStart = true;

                                    // Stores the cursors in the save data so they can be restored
                                    // later. Saving itself is not triggered here.
                                    data.mGameData.mLastCountryCursor = (uint)( m_StageSelect );
                                    data.mGameData.mLastAreaCursor = (uint)( m_PartSelect );
                                }
                                else
                                {
                                    SoundSystem.Instance.Play( "SoundSE003.wav" );
                                }
                            }
                            else {//ステージロゴあり

                                int point = m_StageSelect * -1 - 1;

                                if( ( data.mGameData.mUnLockedArea2[point] & ( (ulong)1 << m_PartSelect ) ) != 0x00 )
                                {//面解除済み★
                                    MainScene.getRoot().mSelectedIsExtraStage = true;

                                    int selectNo = 0;
                                    // Maps point 0 through 5 to selectNo 11 through 16. Any other
                                    // point leaves selectNo at 0.
                                    if( point == 0 ) selectNo = 11;
                                    else if( point == 1 ) selectNo = 12;
                                    else if( point == 2 ) selectNo = 13;
                                    else if( point == 3 ) selectNo = 14;
                                    else if( point == 4 ) selectNo = 15;
                                    else if( point == 5 ) selectNo = 16;

                                    MainScene.getRoot().m_NowStage = 0;
                                    // Same formula with selectNo in place of the stage index. For
                                    // example, point 0 with part 0 gives (11 + 1) * 10 + 1 = 121.
                                    MainScene.getRoot().m_NowStage += ( ( selectNo + 1 ) * 10);
                                    MainScene.getRoot().m_NowStage += (m_PartSelect + 1);
                                    SoundSystem.Instance.Play( "SoundSE001.wav" );
                                    Game.Instance.isGameStart = true;

                                    data.mGameData.mLastCountryCursor = (uint)( selectNo );
                                    data.mGameData.mLastAreaCursor = (uint)( m_PartSelect );
                                }
                                else
                                {
                                    SoundSystem.Instance.Play( "SoundSE003.wav" );
                                }
                            }
                        }
                        else if( UserInput.Cross.Press == true )
                        { //クロス

                            UserInput.AllReset();
                            // Sets the part screen's slide-in step to 0.48, so the next part
                            // slide-in takes three calls unless Left or Right on the part screen
                            // resets it to 0.08 first.
                            m_DirectPartSelectCountST = 0.48f;
                            SoundSystem.Instance.Play( "SoundSE002.wav" );
                            ChangeMode( Mode.Stage_select );
                        }
                        else if( UserInput.IsRepeatCheck( UserInput.Key.Left ) == true )
                        { //左

                            int bufPrt = m_PartSelect;

                            --m_PartSelect;
                            // Parts are clamped to 0 through 4, matching bits 0 to 4 of the unlock
                            // words tested above. There is no wrap, and sound plays only on a real
                            // move.
                            if( m_PartSelect < 0) {
                                m_PartSelect = 0;
                            }
                            else {
                                SoundSystem.Instance.Play( "SoundSE004.wav" );
                            }

                            isChange = true;

                            if( bufPrt != m_PartSelect ) {
                                this.m_DirectPartSelectCountST = 0.08f;
                                PartSelectMoveUpdate( bufPrt );
                            }
                        }
                        else if( UserInput.IsRepeatCheck( UserInput.Key.Right ) == true )
                        { //右

                            int bufPrt = m_PartSelect;

                            ++m_PartSelect;
                            if( m_PartSelect > 4 ){
                                m_PartSelect = 4;
                            }
                            else {
                                SoundSystem.Instance.Play( "SoundSE004.wav" );
                            }

                            isChange = true;

                            if( bufPrt != m_PartSelect ) {
                                this.m_DirectPartSelectCountST = 0.08f;
                                PartSelectMoveUpdate( bufPrt );
                            }
                        
                        }

                        // PartSelectUpdate runs after any Left or Right handling, including
                        // presses that were clamped at either end.
                        if( isChange == true ) {
                            PartSelectUpdate();
                        }
                    }

                    break;


                case Mode.Grand_select://+++ミッションセレクト画面
                    //クロス  //モードセレクト画面へ
                    //↑↓    //上下

                    if( IsGrandDirect == true )
                    {
                        // Same 40-call confirmation sequence as mode select, with
                        // m_GrandDirectType toggling every 8 calls.
                        m_GrandSelectCounter++;

                        if( m_GrandSelectCounter % 8 == 0 )
                        {
                            ++m_GrandDirectType;
                            this.m_GrandDirectType %= 2;
                        }

                        if( m_GrandSelectCounter >= (8 * 5) )
                        {
                            this.m_GrandDirectType = 0;
                            this.m_GrandSelectCounter = 0;

                            IsGrandDirect = false;

                            // After the sequence, index 0 starts difficulty 0, index 1 starts
                            // difficulty 1 only if bit 0x01 of mOver10000m is set, and index 2
                            // opens the ranking screen.
                            if( m_GrandSelect == 0 ){
                                Game.Instance.mGrandprixDifficulty = m_GrandSelect;
                                Game.Instance.isGrandprix = true;
                                Game.Instance.LoadGame();
                            }
                            else if( m_GrandSelect == 1 ){
                                if( ( data.mMiscData.mOver10000m & 0x01 ) != 0x00 ) {

                                    Game.Instance.mGrandprixDifficulty = m_GrandSelect;
                                    Game.Instance.isGrandprix = true;
                                    Game.Instance.LoadGame();
                                }
                            }
                            else if( m_GrandSelect == 2 ){
                                ChangeMode( Mode.Ranking_select );
                            }
                        }
                    }
                    else
                    {
                        // While isGrand_OpenWait is set, the cursor is forced to m_LoadGrandSelect
                        // on each call, and the sound and help refresh play only when it actually
                        // changes.
                        if( isGrand_OpenWait == true ) {
                            if( m_GrandSelect != m_LoadGrandSelect ) {

                                m_GrandSelect = m_LoadGrandSelect;
                                SoundSystem.Instance.Play( "SoundSE004.wav" );
                                HelpRefresh();
                            }
                        }

                        if( UserInput.Circle.Press == true )
                        {
                            // Confirming the open-wait entry at index 1 records bit 0x02, flags a
                            // save, clears the wait and re-enters grand select through ChangeMode
                            // instead of starting the sequence.
                            if( isGrand_OpenWait == true && m_GrandSelect == 1 )
                            {
                                SoundSystem.Instance.Play("SoundSE106.wav");
                                data.mMiscData.mOver10000m |= 0x02;
                                MainScene.getRoot().mNeedSave = true;
                                isGrand_OpenWait = false;

                                ChangeMode( Mode.Grand_select );

                            }
                            else
                            if( m_GrandSelect == 1 && ( data.mMiscData.mOver10000m & 0x01 ) == 0x00 )
                            {//まだ
                                SoundSystem.Instance.Play("SoundSE003.wav");
                            }
                            else
                            {
                                IsGrandDirect = true;

                                m_GrandDirectType = 0;
                                m_GrandSelectCounter = 0;

                                SoundSystem.Instance.Play("SoundSE001.wav");
                            }
                        }
                        else if( UserInput.Cross.Press == true && isGrand_OpenWait == false )
                        {
                            SoundSystem.Instance.Play("SoundSE002.wav");
                            ChangeMode( Mode.Mode_select );
                        }
                        else if( UserInput.Up.Press == true && isGrand_OpenWait == false )
                        {
                            SoundSystem.Instance.Play("SoundSE004.wav");

                            --m_GrandSelect;
                            // Three entries wrap in both directions. For example, Up at 0 gives 2,
                            // and Down at 2 gives 0.
                            if( m_GrandSelect < 0 ) m_GrandSelect = 2;
                            HelpRefresh();
                        }
                        else if( UserInput.Down.Press == true && isGrand_OpenWait == false )
                        {
                            SoundSystem.Instance.Play("SoundSE004.wav");

                            ++m_GrandSelect;
                            if( m_GrandSelect > 2 ) m_GrandSelect = 0;
                            HelpRefresh();
                        }
                    }
                    break;

                case Mode.Ranking_select://++++ランキングセレクト画面
                    //クロス  //グラセレへ
                    //●●左右  //NOR/HARD

                    if( UserInput.Cross.Press == true )
                    {
                        SoundSystem.Instance.Play("SoundSE002.wav");
                        ChangeMode( Mode.Grand_select );
                    }
                    else
                    if( UserInput.Left.Press == true )
                    {
                        // Left and Right select 0 or 1 directly without wrapping. Sound and
                        // RankingSelectUpdate run only when the value actually changes.
                        if( m_RankingSelect != 0 )
                        {
                            SoundSystem.Instance.Play("SoundSE004.wav");

                            m_RankingSelect = 0;
                            RankingSelectUpdate();
                        }
                    }
                    else
                    if( UserInput.Right.Press == true )
                    {
                        if( m_RankingSelect != 1 )
                        {
                            SoundSystem.Instance.Play("SoundSE004.wav");

                            m_RankingSelect = 1;
                            RankingSelectUpdate();
                        }
                    }
                    break;

                case Mode.Classic_select://+++クラッシックセレクト画面

                    //クロス  //モードセレクト画面へ
                    //●●左右  //選択

                    if( this.m_LoadClassicSelect == this.m_ClassicSelect && this.isClassic_OpenWait == true ) {
                        this.mspList[304].Visible = true;
                        this.mspList[305].Visible = true;
                    }

                    UserInput.UpdateRepeat( UserInput.Left, UserInput.Key.Left );
                    UserInput.UpdateRepeat( UserInput.Right, UserInput.Key.Right );

                    bool changeClassic = false;

                    if( m_DirectClassicSelect < 2.0f )
                    {
                        // The classic slide-in uses a fixed step of 0.08, so it takes seven calls,
                        // the same as the stage and part screens at that step.
                        this.m_DirectClassicSelectCount += 0.08f;

                        if( m_DirectClassicSelectCount > 0.8f ) m_DirectClassicSelectCount = 0.8f;

                        this.m_DirectClassicSelect += this.m_DirectClassicSelectCount;

                        if( m_DirectClassicSelect >= 2.0f )
                        {
                            m_DirectClassicSelect = 2.0f;
                            this.m_DirectClassicSelectCount = 0.0f;
                        }
                    }
                    else if( isAutoMoveClassic == true && m_DirectClassicSelect == 2.0f )
                    {
                        if( this.m_LoadClassicSelect > this.m_ClassicSelect )
                        {
                            this.ClassicSelectMoveUpdate( m_ClassicSelect );
                            ++this.m_ClassicSelect;

                            if( m_LoadClassicSelect == m_ClassicSelect )
                            {
                                this.isAutoMoveClassic = false;
                                this.ClassicSelectUpdate();
                                // Unlike stage and part select, finishing the auto-move also
                                // refreshes the help text.
                                HelpRefresh();
                            }
                        }
                        else
                        {
                            this.ClassicSelectMoveUpdate( m_ClassicSelect );
                            --this.m_ClassicSelect;
                            
                            if( m_LoadClassicSelect == m_ClassicSelect )
                            {
                                this.isAutoMoveClassic = false;
                                this.ClassicSelectUpdate();
                                HelpRefresh();
                            }
                        }
                    }
                    else
                    {
                        // Cross, Left and Right are blocked during open-wait, leaving only Circle
                        // to confirm the unlock.
                        if( UserInput.Cross.Press == true && this.isClassic_OpenWait == false )
                        { //クロス

                            UserInput.AllReset();
                            SoundSystem.Instance.Play( "SoundSE002.wav" );
                            ChangeMode( Mode.Mode_select );
                        }
                        else if( UserInput.IsRepeatCheck( UserInput.Key.Left ) == true && this.isClassic_OpenWait == false )
                        { //左
                            
                            int bufSelected = m_ClassicSelect;
                            --m_ClassicSelect;
                            if( m_ClassicSelect < 0 ) {
                                m_ClassicSelect = 0;
                            }
                            else {
                                SoundSystem.Instance.Play( "SoundSE004.wav" );
                            }
                            changeClassic = true;

                            // The old index goes to ClassicSelectMoveUpdate only on a real move,
                            // but HelpRefresh runs even when the cursor is clamped.
                            if( bufSelected != m_ClassicSelect  ) this.ClassicSelectMoveUpdate( bufSelected );

                            HelpRefresh();
                        }
                        else if( UserInput.IsRepeatCheck( UserInput.Key.Right ) == true && this.isClassic_OpenWait == false )
                        { //右
                            
                            int bufSelected = m_ClassicSelect;
                            ++m_ClassicSelect;
                            // Classic entries are clamped to the range 0 through 3, with no wrap
                            // in either direction.
                            if( m_ClassicSelect > 3 ){
                                m_ClassicSelect = 3;
                            }
                            else {
                                SoundSystem.Instance.Play( "SoundSE004.wav" );
                            }
                            changeClassic = true;

                            if( bufSelected != m_ClassicSelect  ) this.ClassicSelectMoveUpdate( bufSelected );

                            HelpRefresh();
                        }
                        else if( UserInput.Circle.Press == true )
                        { //円 ★

                            // Each entry unlocks its own bit, equal to 0x04 shifted left by the
                            // index. For example, index 0 sets 0x04 and index 3 sets 0x20. After
                            // the bit is set, the mode is re-entered through ChangeMode.
                            if( this.isClassic_OpenWait == true && m_ClassicSelect == 0 )
                            {
                                SoundSystem.Instance.Play("SoundSE106.wav");
                                data.mMiscData.mOver10000m |= 0x04;
                                MainScene.getRoot().mNeedSave = true;
                                isClassic_OpenWait = false;

                                ChangeMode( Mode.Classic_select );
                            }
                            else
                            if( this.isClassic_OpenWait == true && m_ClassicSelect == 1 )
                            {
                                SoundSystem.Instance.Play("SoundSE106.wav");
                                data.mMiscData.mOver10000m |= 0x08;
                                MainScene.getRoot().mNeedSave = true;
                                isClassic_OpenWait = false;

                                ChangeMode( Mode.Classic_select );
                            }
                            else
                            if( this.isClassic_OpenWait == true && m_ClassicSelect == 2 )
                            {
                                SoundSystem.Instance.Play("SoundSE106.wav");
                                data.mMiscData.mOver10000m |= 0x10;
                                MainScene.getRoot().mNeedSave = true;
                                isClassic_OpenWait = false;

                                ChangeMode( Mode.Classic_select );
                            }
                            else
                            if( this.isClassic_OpenWait == true && m_ClassicSelect == 3 )
                            {
                                SoundSystem.Instance.Play("SoundSE106.wav");
                                data.mMiscData.mOver10000m |= 0x20;
                                MainScene.getRoot().mNeedSave = true;
                                isClassic_OpenWait = false;

                                ChangeMode( Mode.Classic_select );
                            }
                            else
                            {
                                // isClassicOpen is indexed by m_ClassicSelect, so it needs entries
                                // for 0..3.
                                if( isClassicOpen[m_ClassicSelect] == true ) {//解除済み★

                                    SoundSystem.Instance.Play( "SoundSE001.wav" );

                                    // Passes the chosen index to Game.Instance and raises
                                    // isClassicStart. The mode does not change here.
                                    Game.Instance.classicNo = m_ClassicSelect;
                                    Game.Instance.isClassicStart = true;
                                }
                                else {
                                    SoundSystem.Instance.Play( "SoundSE003.wav" );
                                }
                            }
                        }

                        // ClassicSelectUpdate runs after any Left or Right handling in this call.
                        if( changeClassic == true )ClassicSelectUpdate();
                    }

                    break;


                case Mode.Award_select://+++アワードセレクト画面
                    //クロス  //モードセレクト画面へ
                    //↑↓    //上下

                    UserInput.UpdateRepeat( UserInput.Up, UserInput.Key.Up );
                    // Up and Down use repeat tracking on this screen, while Left and Right are not
                    // read at all.
                    UserInput.UpdateRepeat( UserInput.Down, UserInput.Key.Down );

                    bool change = false;

                    if( m_DirectAwardSelect < 2.0f )
                    {
                        // The award slide-in is faster: the step goes 0.5, 1.0, 1.0 (capped),
                        // giving totals of 0.5, 1.5 and 2.5, so it finishes in three calls.
                        this.m_DirectAwardSelectCount += 0.5f;

                        if( m_DirectAwardSelectCount > 1.0f ) m_DirectAwardSelectCount = 1.0f;

                        this.m_DirectAwardSelect += this.m_DirectAwardSelectCount;

                        if( m_DirectAwardSelect >= 2.0f )
                        {
                            m_DirectAwardSelect = 2.0f;
                            this.m_DirectAwardSelectCount = 0.0f;
                        }
                    }
                    else
                    {
                        if( UserInput.Cross.Press == true )
                        { //クロス

                            SoundSystem.Instance.Play("SoundSE002.wav");
                            // AwardSelectUpdateNewCheckOut runs before the save check so its
                            // result can be included in the save. The flag is then cleared before
                            // gameDataSave is called.
                            this.AwardSelectUpdateNewCheckOut();
                            UserInput.AllReset();

                            if( MainScene.getRoot().mNeedSave == true ) {
                                MainScene.getRoot().mNeedSave = false;
                                data.gameDataSave();
                            }

                            ChangeMode( Mode.Mode_select );
                        }
                        else if( UserInput.IsRepeatCheck( UserInput.Key.Up ) == true )
                        { //上
                            int lastSel = m_AwardSelect;
                            --m_AwardSelect;
                            if( m_AwardSelect < 0 ) {
                                m_AwardSelect = 0;
                            }
                            else {
                                SoundSystem.Instance.Play( "SoundSE004.wav" );
                            }
                            change = true;

                            // Up passes false and Down passes true to AwardSelectMoveUpdate, along
                            // with the index being left. Both only happen on a real move.
                            if( lastSel != m_AwardSelect ) this.AwardSelectMoveUpdate( lastSel, false );
                        }
                        else if( UserInput.IsRepeatCheck( UserInput.Key.Down ) == true )
                        { //下
                            
                            int lastSel = m_AwardSelect;
                            ++m_AwardSelect;
                            // The cursor is capped at 61, so the valid range is 0 through 61,
                            // which is 62 entries. There is no wrap at either end.
                            if( m_AwardSelect >= 61 ){
                                m_AwardSelect = 61;
                            }
                            change = true;

                            if( lastSel != m_AwardSelect ) {
                                SoundSystem.Instance.Play( "SoundSE004.wav" );
                                this.AwardSelectMoveUpdate( lastSel, true );
                            }
                        }
                        
                        if( change == true ) AwardSelectUpdate();
                    }
                        
                    break;

                case Mode.Credit_select://+++クレジットセレクト画面
                    //+方形   //何もしない。
                    //クロス  //モードセレクト画面へ
                    //●●左右  //BGM選択
                    int buf = m_bgmSelect;
                    // The buf captured just above lets the block at the end detect a change. Cross
                    // leaves m_bgmSelect unchanged, so leaving the screen does not restart the
                    // music.
                    if( UserInput.Cross.Press == true )
                    { 
                        UserInput.AllReset();
                        SoundSystem.Instance.Play( "SoundSE001.wav" );
                        ChangeMode( Mode.Mode_select );
                    }
                    else if( UserInput.Left.Press == true ) {
                        m_bgmSelect--;
                        // Nine tracks wrap in both directions over 0 through 8, so ChariBgmName
                        // must have at least nine entries.
                        if( m_bgmSelect < 0 ) m_bgmSelect = 8;
                    }
                    else if( UserInput.Right.Press == true ) {
                        m_bgmSelect++;
                        if( m_bgmSelect >= 9 ) m_bgmSelect = 0;
                    }
                    if( buf != m_bgmSelect ) {
                        HelpRefresh();
                        Game.Instance.mPlayBGMName = ChariBgmName[m_bgmSelect];
                        // The name is stored on Game.Instance before being passed to
                        // PlayNoClobber, so the stored name always matches the last track
                        // requested here.
                        MusicSystem.Instance.PlayNoClobber( Game.Instance.mPlayBGMName );
                    }
                    break;
            }

        }

        /// <summary>
        /// Per-frame entry point. On a tick where initFlag is set, only InitialEnd runs: there is
        /// no scrolling, input or drawing that tick.
        /// </summary>
        public void Tick(float dt)
        {
            if( initFlag == true )
                InitialEnd();
            else {
                // The classic screen swaps backdrops, hiding sprites 0 and 1 and showing sprites 2
                // through 4. Visibility is set again on every tick rather than only when the mode
                // changes.
                if( m_NowMode == Mode.Classic_select ) {
                    mspList[0].Visible = false;
                    mspList[1].Visible = false;
                    mspList[2].Visible = true;
                    mspList[3].Visible = true;
                    mspList[4].Visible = true;

                    SpriteUV sprite;
                    Vector2 pos;
                    sprite = mspList[2];
                    pos = sprite.Position;
                    pos.X -= 2;
                    // Each sprite moves left 2 units per tick and jumps from -503 to 1007, so one
                    // cycle covers 1510 units. The three sprites share these bounds.
                    if( pos.X <= -503 ) pos.X = 1007;
                    sprite.Position = pos;

                    sprite = mspList[3];
                    pos = sprite.Position;
                    pos.X -= 2;
                    if( pos.X <= -503 ) pos.X = 1007;
                    sprite.Position = pos;

                    sprite = mspList[4];
                    pos = sprite.Position;
                    pos.X -= 2;
                    if( pos.X <= -503 ) pos.X = 1007;
                    sprite.Position = pos;
                }
                else if( m_NowMode != Mode.Classic_select ) {
                    // Every other mode uses sprites 0 and 1 instead, hiding the three classic
                    // sprites.
                    mspList[0].Visible = true;
                    mspList[1].Visible = true;
                    mspList[2].Visible = false;
                    mspList[3].Visible = false;
                    mspList[4].Visible = false;

                    SpriteUV sprite;
                    Vector2 pos;
                    sprite = mspList[0];
                    pos = sprite.Position;
                    pos.X -= 2;
                    // These two sprites wrap from -1015 to 1017, a cycle of 2032 units at 2 units
                    // per tick.
                    if( pos.X <= -1015 ) pos.X = 1017;
                    sprite.Position = pos;

                    sprite = mspList[1];
                    pos = sprite.Position;
                    pos.X -= 2;
                    if( pos.X <= -1015 ) pos.X = 1017;
                    sprite.Position = pos;

                }

                // Input is processed before Draw, so each frame draws the state produced by this
                // tick's input and animation steps.
                UpdateInput(dt);
                Draw( dt );
            }
        }


	}

}
