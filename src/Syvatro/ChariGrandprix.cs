/*
 * Sets up a grand prix race over repeated calls as two step machines whose counters are static, so
 * every instance shares them. The first step builds the root component with game manager, raycast,
 * vehicle and camera and subscribes the root's update to the main scene. Later steps add a course
 * definition, choose and load a skin, then fill a course generator from a table file where each
 * line names a part file and its per-level weights. Lines are accepted at random by difficulty,
 * and each accepted part is loaded from XML and added to the generator. A generator kept from an
 * earlier run skips the table.
 */
using System;
using System.Collections.Generic;
using System.Text;

using System.IO;
using Sample;
using System.Diagnostics;

namespace Syvatro
{
  public class ChariGrandprix
  {
    public int mStep = 0;
    public int mSelectedDifficulty = 0;
    public int mReadGrandPrixTableRest = 0;
    public string mReadGrandPrixTablePtr = "";
    public int mReadGrandPrixTableLineIndex = 0;
    public TinyMt mTinyMt = new TinyMt();
    public int mSelectedTheme = 0;
    public int mLoadingPercentage = 0;
    public int mReadGrandPrixTableSize = 0;
    public int mReadGrandPrixTotalNum = 0;
    public int mReadGrandPrixNormalOnlyNum = 0;
    public string mSelectedSkinResource = "Skin01.xml";
    public StreamReader mpMemStream = null;
    public ChariCourseGenerator mpReadGrandPrixTableGenerator = null;
    private ChariComponent mChariComponent = null;
    private Stopwatch _watch = new Stopwatch();
    private long _begin = 0;
    private long _end = 0;
    public ChariObjectUtil _chariobjectutil = new ChariObjectUtil();

    /// <summary>
    /// Difficulty 0 selects the normal acceptance rule in isReadOkCourse; any other value selects
    /// the hard one.
    /// </summary>
    public ChariGrandprix(int difficulty = 0)
    {
      mSelectedDifficulty = difficulty;
      mTinyMt.Initialize();
    }

    /// <summary>
    /// Returns the step reached; step 3 is reached once initializeChariComponentGrandPrixSub
    /// reports completion.
    /// </summary>
    public int initializeChariComponentGrandPrix(int step)
    {
      m_step = step;
      switch (m_step)
      {
        case 0:

          _watch.Reset();
          _watch.Start();
          _begin = _watch.ElapsedMilliseconds;

          if (mChariComponent == null) mChariComponent = new ChariComponent();
          mChariComponent = ChariComponent.getRoot();
          mChariComponent.initialize();
          ChariGameManager pChariGameManager = new ChariGameManager();
          pChariGameManager.setMode(true);
          mChariComponent.addChild(pChariGameManager, false);

          ChariRaycast pChariRaycast = new ChariRaycast();
          mChariComponent.addChild(pChariRaycast, false);

          ChariVehicle pChariVehicle = new ChariVehicle();
          mChariComponent.addChild(pChariVehicle, false);
          UserInput.Enable = false;

          ChariCamera pChariCamera = new ChariCamera();
          mChariComponent.addChild(pChariCamera, false);

          MainScene.getRoot().mUpdate += mChariComponent.updateFrame;

          LoadScene.getRoot().mCount = 0;
          LoadScene.getRoot().SetPrintNum(LoadScene.getRoot().mCount);

          m_step++;
          break;

        case 1:
          // Passing true resets the sub-step to -1 and runs its first case, which always returns
          // false, so this step leaves m_step at 2.
          if (initializeChariComponentGrandPrixSub(true))
          {
            m_step++;
          }
          m_step++;
          break;

        case 2:

          // Repeated on each call until the sub-step machine reports completion, which moves on to
          // step 3.
          if (initializeChariComponentGrandPrixSub(false))
          {
            m_step++;
          }
          break;

        case 3:
          return m_step;

        case 4:
          return m_step;
      }

      return m_step;
    }

    public bool initializeChariComponentGrandPrixSub(bool bInitialize)
    {
      // Sub-steps: -1 course definition and skin, 0 a pass with no work, 1 skin texture, 2
      // counting the table, 3 reading it part by part; 4 and above return true. True comes only
      // from the finished read or the default case.
      if (bInitialize) m_stepSub = -1;

      switch (m_stepSub)
      {
        case -1:
          ChariCourseDefinition pChariCourseDefinition = new ChariCourseDefinition();
          // Index 0 takes the theme and indices 1 and 8 to 11 take values from
          // ChariCourseDefinition; the other entries keep the literals here.
          float[] courseInfo = { 0, 0, -10000, -1000, 0.5f, 0.0f, 0.5f, 125.0f, 0.0f, 0.0f, 0.0f, 0.0f };
          courseInfo[0] = mSelectedTheme;
          courseInfo[1] = ChariCourseDefinition.sDefaultOver;
          courseInfo[8] = ChariCourseDefinition.sDefaultFactorPresetStandardTimeMin;
          courseInfo[9] = ChariCourseDefinition.sDefaultFactorPresetStandardTimeMax;
          courseInfo[10] = ChariCourseDefinition.sDefaultFactorPresetSmallScoreMin;
          courseInfo[11] = ChariCourseDefinition.sDefaultFactorPresetSmallScoreMax;
          List<float> defaultCourseFloatInfoList = new List<float>();
          for (int i = 0; i < courseInfo.Length; i++) defaultCourseFloatInfoList.Add(courseInfo[i]);
          pChariCourseDefinition.setCourseDefinition(defaultCourseFloatInfoList);
          mChariComponent.addChild(pChariCourseDefinition, true);
          m_stepSub++;

          bool bGrandPrixSpecialIndex = false;
          FenlerenUserData pFenlerenUserData = FenlerenUserData.getData();
          int index = MainScene.getRoot().mPlayGrandPrixSkinID;

          // A skin ID of -1 means none is set, so one is drawn from the unlocked areas; any other
          // value is used as it stands. The chosen ID is written back, so later calls reuse it.
          if (MainScene.getRoot().mPlayGrandPrixSkinID == -1)
          {
            if (!bGrandPrixSpecialIndex)
            {
              bool bBreakFlag = false;
              int areaindex = 0;
              // Counts unlocked areas up to the first locked one; the second list is counted only
              // when all ten of the first are unlocked. Ten unlocked plus three in the second list
              // give 13. With none unlocked, Random.Next(1, 1) returns 1.
              for (int i = 0; i < 10; i++) // Area
              {
                if (pFenlerenUserData.mGameData.mUnLockedArea[i] != 0)
                {
                  areaindex++;
                }
                else
                {
                  bBreakFlag = true;
                  break;
                }
              }

              if (!bBreakFlag)
              {
                for (int i = 0; i < 6; i++) // Area2
                {
                  if (pFenlerenUserData.mGameData.mUnLockedArea2[i] != 0)
                  {
                    areaindex++;
                  }
                  else
                  {
                    break;
                  }
                }
              }
              if (areaindex >= 14) areaindex = 14;
              // Skins 1 to areaindex (at most 14), the newest country included.
              index = Sample.Game.Instance.Random.Next(1, areaindex + 1);
            }
            else
            {
              index = Sample.Game.Instance.Random.Next(15);
            }
          }

          MainScene.getRoot().mPlayGrandPrixSkinID = index;
          // Two-digit formatting, so ID 7 names "Skin07.xml".
          mSelectedSkinResource = "Skin" + string.Format("{0:D2}", index) + ".xml";
          pChariCourseDefinition.mTheme = index;

          break;

        case 0:
          m_stepSub++;
          break;

        case 1:
          ChariSkinTexture pChariSkinTexture = _chariobjectutil.readChariSkinTextureFromXml("grandprix/skin/" + mSelectedSkinResource, 0);
          mChariComponent.addChild(pChariSkinTexture,true);

          // A generator already filled by an earlier run is attached again and the sub-step jumps
          // to 4, so the next call returns true without reading the table.
          if (mpReadGrandPrixTableGenerator == null)
            m_stepSub++;
          else
          {
            mChariComponent.addChild(mpReadGrandPrixTableGenerator, false);
            m_stepSub = 4;
            mLoadingPercentage = 100;
          }
          break;

        case 2:
          if (mpReadGrandPrixTableGenerator == null)
          {
            mpReadGrandPrixTableGenerator = new ChariCourseGenerator();
            mChariComponent.addChild(mpReadGrandPrixTableGenerator, false);
          }

          // Becomes the starting remaining count, which execReadGrandPrixTable lowers by each
          // line's length.
          int fileSize = 20509;

          mpMemStream = new StreamReader("/Application/resources/grandprix/grandprix.txt", System.Text.Encoding.GetEncoding("utf-8"));
          // The count pass reads this stream to its end and closes it, which is why sub-step 3
          // opens the file again before reading parts.
          initReadGrandPrixTable("", fileSize, mpReadGrandPrixTableGenerator);
          m_stepSub++;
          break;

        case 3:
          // The reopen happens only while the percentage is still 0. initReadGrandPrixTable leaves
          // it at 0, so the reopen runs once; later passes keep it at 1 or more.
          if (mLoadingPercentage == 0)
          {
            mpMemStream = new StreamReader("/Application/resources/grandprix/grandprix.txt", System.Text.Encoding.GetEncoding("utf-8"));
            mLoadingPercentage++;
          }

          // Each call loads at most one accepted part, spreading the XML loading over many calls;
          // it returns true only once the remaining count reaches 0.
          if (execReadGrandPrixTable())
          {
            if (mReadGrandPrixTableRest <= 0)
            {
              m_stepSub++;
              mLoadingPercentage = 100;
              mpMemStream.Close();
              mpMemStream.Dispose();
              long end = _watch.ElapsedMilliseconds;

              Sample.AppMain.dbg = "loading -> " + (end - _begin) + "[msec]";

              return true;
            }
          }
          // With 5000 of the 20509 left, curr is 15509 and the percentage 100 * 15509 / 20509 =
          // 75.
          int curr = mReadGrandPrixTableSize - mReadGrandPrixTableRest;
          // Progress is kept from 1, so the table is not reopened, to 99, so that 100 only appears
          // once reading has really finished.
          mLoadingPercentage = 100 * curr / mReadGrandPrixTableSize;
          if (mLoadingPercentage < 1) mLoadingPercentage = 1;
          if (mLoadingPercentage > 99) mLoadingPercentage = 99;
          break;

        default:
          return true;
      }
      return false;
    }

    /// <summary>
    /// One pass over the table that only parses and counts lines, loading no part; the totals land
    /// in mReadGrandPrixTotalNum and mReadGrandPrixNormalOnlyNum.
    /// </summary>
    public void initReadGrandPrixTable(string buffer, int size, ChariCourseGenerator pGenerator)
    {
      mReadGrandPrixTableSize = size;
      mReadGrandPrixTableRest = size;
      mReadGrandPrixTableLineIndex = 0;
      mpReadGrandPrixTableGenerator = pGenerator;
      int totalsize = mReadGrandPrixTableRest;
      string balkFileName = "";
      int totalBalkFileNum = 0;
      int totalNormalOnlyNum = 0;
      while ((balkFileName = mpMemStream.ReadLine()) != null)
      {
        int nEndOffset = balkFileName.Length - 2;
        byte[] freq = new byte[ChariCourseGenerator.sLevelCount];
        string courseBalkName = getFilenameAndSetFreq(balkFileName, ref freq);
        if (isNormalOnlyParts(ref freq))
        {
          totalNormalOnlyNum++;
        }
        balkFileName += nEndOffset;
        totalsize -= nEndOffset;
        totalBalkFileNum++;
      }
      mReadGrandPrixTotalNum = totalBalkFileNum;
      mReadGrandPrixNormalOnlyNum = totalNormalOnlyNum;

      mpMemStream.Close();
      mpMemStream.Dispose();
    }

    /// <summary>
    /// Reads lines until one is accepted or the remaining count runs out; a null line at the end of
    /// the file sets the remaining count to 0 and stops the read.
    /// </summary>
    public bool execReadGrandPrixTable()
    {
      bool bOk = false;
      bool bBreak = false;
      byte[] freq = new byte[ChariCourseGenerator.sLevelCount];

      int nOffsetLinelength = 0;
      string wideString = string.Empty;

      while (!bOk && (mReadGrandPrixTableRest > 0))
      {
        wideString = mpMemStream.ReadLine();
        if (wideString != null)
        {
          nOffsetLinelength = wideString.Length;
        }
        else
        {
          mReadGrandPrixTableRest = 0;
          break;
        }

        for (int i = 0; i < ChariCourseGenerator.sLevelCount; i++) freq[i] = 0;
        string courseBalkname = getFilenameAndSetFreq(wideString, ref freq);

        bOk = isReadOkCourse(wideString, ref freq);
        if (bOk)
        {
          string fileFullPath = "grandprix/parts/" + courseBalkname;
          ChariCourseParts pChariCourseParts = new ChariCourseParts();
          _chariobjectutil.initializeChariCoursePartsFromXml(ref pChariCourseParts, fileFullPath);
          mpReadGrandPrixTableGenerator.addCourseParts(pChariCourseParts, ref freq);
          bBreak = false;
        }

        // Screen progress is measured against the fixed size: with 10000 remaining it shows 10509
        // * 100 / 20509 = 51. Below 1000 remaining it is forced to 100.
        LoadScene.getRoot().mCount = ((20509 - mReadGrandPrixTableRest) * 100 / 20509);
        if (LoadScene.getRoot().mCount >= 100) LoadScene.getRoot().mCount = 100;

        if (mReadGrandPrixTableRest < 1000) LoadScene.getRoot().mCount = 100;
        LoadScene.getRoot().SetPrintNum(LoadScene.getRoot().mCount);
        LoadScene.getRoot().Tick(0.01f);

        // The line length excludes the line break, because ReadLine strips it.
        mReadGrandPrixTableRest -= nOffsetLinelength;
        mReadGrandPrixTableLineIndex++;

        if (bBreak)
        {
          break;
        }
      }
      if (bBreak) return true;
      return mReadGrandPrixTableRest <= 0;
    }

    /// <summary>
    /// The first comma field is the file name, and the following fields fill freq from index 0.
    /// "a.xml,3,0,5" gives name "a.xml" and weights 3, 0, 5, with the rest 0. More than sLevelCount
    /// weights run past the array, and byte.Parse throws on text outside 0 to 255 or not a number.
    /// </summary>
    public string getFilenameAndSetFreq(string stTarget, ref byte[] freq)
    {
      string filenameString = string.Empty;
      for (int i = 0; i < ChariCourseGenerator.sLevelCount; i++) freq[i] = 0;
      string[] strArray = stTarget.Split(',');
      if (strArray.Length > 0)
      {
        filenameString = strArray[0];
        for (int i = 0; i < strArray.Length - 1; i++)
        {
          freq[i] =  byte.Parse( strArray[i + 1]);
        }
      }

      return filenameString;
    }

    /// <summary>
    /// True when levels sHardStartLevel to 9 all have weight 0, so the part can only appear at
    /// levels 0 to 4.
    /// </summary>
    public bool isNormalOnlyParts(ref byte[] freq)
    {
      bool ret = true;
      for (int i = ChariCourseGenerator.sHardStartLevel; i < ChariCourseGenerator.sLevelCount; i++)
      {
        if (freq[i] != 0)
        {
          ret = false;
          break;
        }
      }
      return ret;
    }

    /// <summary>
    /// On difficulty 0 a line is accepted only when GenerateRandomN(11) yields 0. On other
    /// difficulties normal-only parts are always refused, and the rest are accepted when
    /// GenerateRandomN(6) yields 0. The name argument is not read.
    /// </summary>
    public bool isReadOkCourse(string name, ref byte[] freq)
    {
      if (mSelectedDifficulty == 0)
      {
        int rnd = mTinyMt.GenerateRandomN(11);
        if (rnd == 0)
        {
          return true;
        }
      }
      else
      {
        bool normalOnly = isNormalOnlyParts(ref freq);
        if (normalOnly)
        {
          return false;
        }
        int rnd = mTinyMt.GenerateRandomN(6);
        if (rnd == 0)
        {
          return true;
        }
      }

      return false;
    }

    private static int m_step = 0;

    private static int m_stepSub = 0;

    /// <summary>
    /// Ends the generator and the random source, so a generator must have been created or attached
    /// before this is called.
    /// </summary>
    public void Delete()
    {
      _chariobjectutil = null;
      mpReadGrandPrixTableGenerator.onFinalize();
      mpReadGrandPrixTableGenerator = null;
      mTinyMt.Finalize();
      mTinyMt = null;
    }
  }
}
