/*
 * Caches resource handles by name. getHandle returns the first handle stored under a name, or else
 * asks ResFileReader for the size and contents and stores a new handle. clearCache drops one name
 * and clearAllCache drops everything, which the finalizer also does.
 */
using System.Collections.Generic;

using Sce.PlayStation.Core;
using System.Xml.Linq;
using System.Linq.Expressions;

namespace Syvatro
{
  public class ResFileReader
  {
    public int getSize( string path )
    {
      long size = 0;      

      return (int)size;
    }

    public int readFile( string path, string pBuffer )
    {
      long size = 0;
      return (int)size;
    }

    public string getFileName( string path )
    {
      return "rom:/" + path;
    }
  }

  public class ResHandle
  {
    public string           mName;
    public int               mType;
    public int               mSize;
    public string            mpBuffer;

    public string getBuffer()
    {
      return mpBuffer;
    }

    public int getSize()
    {
      return mSize;
    }

    public ResHandle()
    {
      mName = "";
      mType = 0;
      mSize = 0;
      mpBuffer = "";
    }
  }

  public class ResCache
  {    
    public ResFileReader mpFileReader;
    public MultiMap<string, ResHandle> mHandleMap = new MultiMap<string, ResHandle>();

    public ResCache()
    {
      mpFileReader = new ResFileReader();
      mHandleMap.Clear();
    }

    ~ResCache()
    {
      clearAllCache();
    }

    /// <summary>
    /// A miss loads and caches the handle, so later calls for the same name return that same handle
    /// object.
    /// </summary>
    public ResHandle getHandle( string name )
    {
      ResHandle hGetHandle = findHandle( name );
      if ( hGetHandle == null )
      {
        hGetHandle = loadHandle( name );
      }
      else
      {
      }

      return hGetHandle;
    }

    /// <summary>
    /// Returns null only when getHandle yields no handle; otherwise the handle's stored buffer.
    /// </summary>
    public string getBuffer( string name )
    {
      ResHandle handle = getHandle( name );
      if ( handle != null )
      {
        return handle.getBuffer();
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// When several handles sit under one name, only the first is returned.
    /// </summary>
    public ResHandle findHandle( string name )
    {
      if ( mHandleMap.ContainsKey( name ) )
        return mHandleMap[name][0];
      else
        return null;
    }

    public ResHandle loadHandle( string name )
    {
      int size = 0;
      int returnsize = 0;

      string pBuffer = "";

      size = mpFileReader.getSize( name );
      returnsize = mpFileReader.readFile( name, pBuffer );

      // caching
      ResHandle pHandle = new ResHandle();
      pHandle.mName = name;
      pHandle.mType = 0;
      pHandle.mSize = size;
      pHandle.mpBuffer = pBuffer;

      mHandleMap.Add( name, pHandle );

      return pHandle;
    }

    /// <summary>
    /// A name that is not cached leaves the map unchanged.
    /// </summary>
    public void clearCache( string name )
    {      
      ResHandle retHandle = findHandle( name );
      if ( retHandle != null )
      {
        mHandleMap.Remove( name );
      }
    }

    public void clearAllCache()
    {      
      mHandleMap.Clear();
    }
  }
}
