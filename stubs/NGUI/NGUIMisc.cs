// Stand-in for NGUI's UIButtonMessage, NGUITools and BetterList<T>.
using System;
using UnityEngine;

// A button: when clicked (NGUI sends the object "OnClick"), sends functionName to target, or to its
// own object when target is null.
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick()
	{
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject go = target != null ? target : gameObject;
		go.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null) go.SetActive(state);
	}
}

// NGUI's list: a growable array whose count is the field "size".
public class BetterList<T>
{
	T[] buffer = new T[8];
	public int size;

	public T this[int i]
	{
		get { Check(i); return buffer[i]; }
		set { Check(i); buffer[i] = value; }
	}

	public void Add(T item)
	{
		if (size == buffer.Length) Array.Resize(ref buffer, buffer.Length * 2);
		buffer[size++] = item;
	}

	public void RemoveAt(int index)
	{
		Check(index);
		size--;
		Array.Copy(buffer, index + 1, buffer, index, size - index);
		buffer[size] = default(T);
	}

	public void Clear()
	{
		Array.Clear(buffer, 0, size);
		size = 0;
	}

	void Check(int i)
	{
		if (i < 0 || i >= size) throw new ArgumentOutOfRangeException(nameof(i));
	}
}
