/*
 * Plays a one-shot medal animation by stepping a tiled sprite one tile every 0.025 seconds until
 * it holds on tile 10, and provides a MultiMap that groups several values under each key in sorted
 * key order.
 */
using System;
using System.Collections.Generic;
using Sce.PlayStation.Core;
using Sce.PlayStation.Core.Graphics;
using Sce.PlayStation.HighLevel.GameEngine2D;
using Sce.PlayStation.HighLevel.GameEngine2D.Base;
using Sample;

namespace Syvatro
{
	/// <summary>
	/// メダルのアニメーションを格納するオブジェクト
	/// </summary>
	public class MedalObject
	{
		public int m_animeSizeW;
		public int m_animeSizeH;
		public int cnt = 0;
		public SpriteTile m_anime = null;
		public bool IsAnimeEnd = false;
		public int mPlayCounter = 0;

		public float timer = 0.0f;
	


		public MedalObject(String tex_name)
		{

			m_anime = Support.TiledSpriteFromFile(tex_name, 4, 3);
			IsAnimeEnd = false;
			mPlayCounter = 0;
			Support.IncrementTile(m_anime, 0, 0, 11, false);
			Support.SetTile(m_anime, 0);
			m_anime.BlendMode = BlendMode.Normal;

			m_anime.Position = new Vector2(0.0f, 0.0f);
			m_anime.Scale = new Vector2(1.05f, 1.05f);
			
		}

		/// <summary>
		/// Rewinds to tile 0 with a full interval; IsAnimeEnd and mPlayCounter keep their values,
		/// so a replay must clear them separately.
		/// </summary>
		public void SetTile()
		{
			timer = 0.025f;
			cnt = 0;
			Support.SetTile(m_anime, 0);
		}

		public void Initialize()
		{

		}

		public void Tick(float dt)
		{
			if( m_anime != null)
			{
				// On expiry the timer is reset to 0.025 instead of carrying the overshoot, so each
				// call advances at most one tile however large dt is.
				timer -= dt;
				if(timer < 0)
				{
					timer = 0.025f;
					cnt = Support.GetTileIndex2D(m_anime);
					// The tile is read back each step; reading 9 sets 10, then the next step reads
					// 10, holds there and marks the end.
					if(cnt >= 10)
					{
						cnt = 10;
						IsAnimeEnd = true;
						mPlayCounter = 1;
					}
					else
					{
						cnt++;
						Support.SetTile(m_anime, cnt);
					}
				}
			}
		}
	}

	public class MultiMap<TKey, TValue>
	{
		private SortedDictionary<TKey, List<TValue>> dictionary = new SortedDictionary<TKey, List<TValue>>();

		/// <summary>
		/// インデクサ
		/// </summary>
		public List<TValue> this[TKey key]
		{
			get
			{
				// Returns the live list, so changes to it alter the map; a missing key gives null
				// rather than throwing.
				return dictionary.ContainsKey(key) ? dictionary[key] : null;
			}
		}

		/// <summary>
		/// 要素を追加する
		/// </summary>
		public void Add(TKey key, TValue value)
		{
			if (dictionary.ContainsKey(key))
			{
				dictionary[key].Add(value);
			}
			else
			{
				var list = new List<TValue>();
				list.Add(value);
				dictionary.Add(key, list);
			}
		}

		/// <summary>
		/// キーに紐付く値をすべて削除する
		/// </summary>
		public bool Remove(TKey key)
		{
			if (dictionary.ContainsKey(key))
			{
				return dictionary.Remove(key);
			}

			return false;
		}

		/// <summary>
		/// 合致する値をすべて削除する
		/// 戻り値　削除がヒットしたらtrueを返す
		/// </summary>
		public bool Remove(TValue value)
		{
			var removed = false;
			// Matching keys are gathered first because removing entries from the dictionary while
			// enumerating it would throw.
			var keys = new List<TKey>();
			foreach (var kv in dictionary)
			{
				if (kv.Value.Contains(value))
				{
					keys.Add(kv.Key);
				}
			}

			foreach (var key in keys)
			{
				var list = dictionary[key];
				// List.Remove takes out only the first match, so it is repeated until no copy is left.
				while (list.Remove(value))
				{
					removed = true;
				}
				// A key left with no values is dropped so it no longer appears in Keys or Count.
				if (list.Count == 0)
				{
					dictionary.Remove(key);
				}
			}

			return removed;
		}

		public bool ContainsKey(TKey key)
		{
			return dictionary.ContainsKey(key);
		}

		public IEnumerator<KeyValuePair<TKey, List<TValue>>> GetEnumerator()
		{
			foreach (var kv in dictionary)
			{
				yield return kv;
			}
		}

		public SortedDictionary<TKey, List<TValue>>.KeyCollection Keys
		{
			get
			{
				return dictionary.Keys;
			}
		}

		public SortedDictionary<TKey, List<TValue>>.ValueCollection Values
		{
			get
			{
				return dictionary.Values;
			}
		}

		/// <summary>
		/// すべての要素をクリアする
		/// </summary>
		public void Clear()
		{
			dictionary.Clear();
		}

		/// <summary>
		/// Counts keys, not values: one key holding three values counts as 1.
		/// </summary>
		public int Count
		{
			get
			{
				return dictionary.Count;
			}
		}
	}
}
