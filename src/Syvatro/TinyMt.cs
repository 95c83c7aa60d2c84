/*
 * Wraps System.Random. Initialize must run before either generator method, since both read
 * mRandom; GenerateRandomN(num) returns a value from 0 to num - 1.
 */
using System;
using Sce.PlayStation.Core;

namespace Syvatro
{
	public class TinyMt
	{

		public void Initialize(){
			mRandom = new Random();
		}

		public void Finalize(){
		}

		public System.Random mRandom = null;

		public int GenerateRandomN( int num ){
			return( mRandom.Next(num) );
		}
		public int GenerateRandomF32(){
			return( mRandom.Next() );
		}

		public TinyMt ()
		{
		}
	}
}
