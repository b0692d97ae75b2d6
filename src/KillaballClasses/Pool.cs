/*
 * List-backed stack of GameObjects. Add pushes at the end, RemoveLast pops the most recently added
 * item, and Get reads by position without removing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace KillaballClasses {
	public class Pool {
		private List<GameObject> pool;

		public Pool() {
			pool = new List<GameObject>();
		}

		public int Size() { 
			return pool.Count;
		}

		public GameObject Get(int index) {
			// Throws for any index outside 0..Size()-1, as List indexing does.
			return pool [index];
		}
	
		public void Add(GameObject obj) {
			pool.Add (obj);
		}

		/// <summary>
		/// This throws on an empty pool.
		/// </summary>
		public GameObject RemoveLast ()
		{
			GameObject lastItem = pool [pool.Count - 1];
			pool.RemoveAt (pool.Count - 1);
			return lastItem;
		}
	}
}
