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
			return pool [index];
		}
	
		public void Add(GameObject obj) {
			pool.Add (obj);
		}

		/// <summary>
		/// This throws on an empty pool. Remove drops the first matching reference, so with
		/// duplicates an earlier slot goes.
		/// </summary>
		public GameObject RemoveLast ()
		{
			GameObject lastItem = pool [pool.Count - 1];
			pool.Remove (lastItem);
			return lastItem;
		}
	}
}
