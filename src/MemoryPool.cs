/*
 * Keeps reusable components of type T, each on its own GameObject parented to a root, and marks
 * which are handed out with an active flag. Create fills the pool, NewItem hands out the first
 * idle entry or grows the pool by five, and RemoveItem returns an entry to idle; the enumerator
 * yields only handed-out items. IPoolObject supplies the hooks the pool calls: Build on creation,
 * Activate on hand-out, Deactivate on return.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class IPoolObject : MonoBehaviour {
	public virtual void Build(string type) {}
	public virtual void Activate() {}
	public virtual void Deactivate() {}
}
/// <summary>
/// 惰性池
/// </summary>
/// <typeparam name="T"></typeparam>
public class MemoryPool<T> : IEnumerable where T : IPoolObject {
	private class PoolObject {
		public bool active;
		public T t;
	}
	Transform m_root;
	string m_type = "";
	int m_growth_count = 5;

	private List<PoolObject> table = new List<PoolObject>();
	
	public IEnumerator GetEnumerator() {
		int count = table.Count;
		for (int i = 0; i < count; i++) {
			PoolObject poolObj = table[i];
			if (poolObj.active) {
				yield return poolObj.t;
			}
		}
	}

	/// <summary>
	/// True when NewItem can serve an item without growing the pool.
	/// </summary>
	public bool NewAble() {
		int count = table.Count;
		for (int i = 0; i < count; i++) {
			PoolObject poolObj = table[i];
			if (!poolObj.active) {
				return true;
			}
		}
		return false;
	}

	public string GetTypeString() {
		return m_type;
	}

	public void Create(Transform root, string type, int count) {
		m_root = root;
		m_type = type;
		// Dispose destroys every object already in the pool, so items handed out earlier must not
		// be used after Create.
		Dispose();
		for (int i = 0; i < count; i++) {
			PoolObject po = CreatePoolObject();
			table.Add(po);
		}
	}

	PoolObject Expand(int count) {
		int prevEndIndex = table.Count;
		for (int i = 0; i < count; i++) {
			PoolObject po = CreatePoolObject();
			table.Add(po);
		}
		// Returns the first newly created entry; count must be at least 1 or this index is out of
		// range.
		return table[prevEndIndex];
	}

	PoolObject CreatePoolObject() {
		PoolObject po = new PoolObject();
		po.active = false;
		GameObject obj = new GameObject();
		obj.layer = LayerMask.NameToLayer("Character");
		po.t = obj.AddComponent<T>();
		po.t.Build(m_type);
		obj.transform.parent = m_root;
		obj.transform.localPosition = Vector3.zero;
		return po;
	}

	public T NewItem() {
		PoolObject po = null;
		int count = table.Count;
		for (int i = 0; i < count; i++) {
			PoolObject _po = table[i];
			if (!_po.active) {
				_po.active = true;
				_po.t.Activate();
				po = _po;
				break;
			}
		}
		if (po == null) {
			po = Expand(m_growth_count);
			po.active = true;
			po.t.Activate();
		}
		return po.t;
	}

	public void RemoveItem(T poolObject) {
		if (poolObject == null)
			return;

		poolObject.Deactivate();

		// Set when the object belongs to this pool; only an object not found in the table is
		// destroyed.
		bool needDestroyed = false;
		int count = table.Count; 
		for (int i = 0; i < count; i++) {
			PoolObject po = table[i];
			if (po.t == poolObject) {
				po.active = false;
				needDestroyed = true;
				break;
			}
		}
		if(!needDestroyed) {
			Object.Destroy(poolObject.gameObject);
		}
	}

	void Dispose() {
		int count = table.Count;
		for (int i = 0; i < count; i++) {
			PoolObject po = table[i];
			Object.Destroy(po.t.gameObject);
		}
		table.Clear();
	}
}
