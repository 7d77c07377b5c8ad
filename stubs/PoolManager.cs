// Stand-in for PoolManager: pools by name; Spawn reuses a despawned instance of the prefab, or
// instantiates one, and Despawn deactivates an instance for reuse.
using System.Collections.Generic;
using UnityEngine;

public static class PoolManager
{
	public static Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
}

public class SpawnPool : MonoBehaviour
{
	public string poolName;
	Dictionary<Transform, Transform> prefabs = new Dictionary<Transform, Transform>();
	List<Transform> despawned = new List<Transform>();

	void Awake() { PoolManager.Pools[poolName] = this; }

	public Transform Spawn(Transform prefab, Vector3 position, Quaternion rotation)
	{
		Transform instance = despawned.Find(t => prefabs[t] == prefab);
		if (instance == null)
		{
			instance = (Transform)Instantiate(prefab, position, rotation);
			prefabs[instance] = prefab;
			return instance;
		}
		despawned.Remove(instance);
		instance.position = position;
		instance.rotation = rotation;
		instance.gameObject.SetActive(true);
		return instance;
	}

	public void Despawn(Transform instance)
	{
		if (despawned.Contains(instance)) return;
		despawned.Add(instance);
		instance.gameObject.SetActive(false);
	}
}
