/*
 * Forward-only cursor over an array. It starts before the first element, getNext advances and
 * returns that element, and both getters return default(T) once the cursor is out of range.
 */
using UnityEngine;

public class IndexedArray<T>
{
	private T[] table;
	private int index;

	public IndexedArray(T[] objects)
	{
		index = -1;
		table = objects;
	}

	public int getCurrentIndex()
	{
		return index;
	}

	public T getCurrent ()
	{
		if (index >= 0 && index < table.Length)
		{
			return table[index];
		}
		else
		{
			return default(T);
		}
	}
	
	public T getNext ()
	{
		// The index keeps growing on every call past the end, and there is no way to move back.
		index++;

		if (index < table.Length)
		{
			return table[index];
		}
		else
		{
			return default(T);
		}
	}
}
