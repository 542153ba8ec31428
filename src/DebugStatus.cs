/*
 * Shows memory totals in megabytes for textures, materials, meshes, animation clips and audio
 * clips, plus the Mono heap size and used size. These appear in a child label that is visible only
 * while this object is pressed. Update returns early while the label is hidden, so the scans over
 * every loaded object of each type run only during a press.
 */
using System;
using UnityEngine;

public class DebugStatus : MonoBehaviour
{
    private UILabel labelStatus;
	
	private int GetTotalTextureMemory()
	{
		return GetRuntimeMemorySizeOfType(typeof(Texture));
    }
    private int GetTotalMaterialMemory()
    {
        return GetRuntimeMemorySizeOfType(typeof(Material));
    }
	private int GetTotalMeshMemory()
	{
		return GetRuntimeMemorySizeOfType(typeof(Mesh));
	}
	private int GetTotalAnimationMemory()
	{
		return GetRuntimeMemorySizeOfType(typeof(AnimationClip));
	}
	private int GetTotalAudioMemory()
	{
		return GetRuntimeMemorySizeOfType(typeof(AudioClip));
	}

	private int GetRuntimeMemorySizeOfType(Type type)
	{
		int size = 0;
        // FindObjectsOfTypeAll also returns loaded assets that are not in the scene, so the totals
        // count them too.
        UnityEngine.Object[] resosurceObjects = Resources.FindObjectsOfTypeAll(type);
        foreach (var resource in resosurceObjects)
		{
			size += Profiler.GetRuntimeMemorySize(resource);
		}
		return size;
	}

    private float ByteToMegaByte(int value)
    {
        // For example, 3145728 bytes / 1024 / 1024 gives 3.00 MB.
        return value / 1024.0f / 1024.0f;
    }
    
    void Awake()
    {
        labelStatus = GetComponentInChildren<UILabel>();
        // The label starts hidden, and OnPress shows it only while the press is held.
        labelStatus.gameObject.SetActive(false);
    }

	void Update ()
	{
        if (!labelStatus.gameObject.activeInHierarchy)
        {
            return;
        }

		labelStatus.text =
            "TextureMemory: " + ByteToMegaByte(GetTotalTextureMemory()).ToString("F2") + "\n"
            + "MaterialMemory: " + ByteToMegaByte(GetTotalMaterialMemory()).ToString("F2") + "\n"
            + "MeshMemory: " + ByteToMegaByte(GetTotalMeshMemory()).ToString("F2") + "\n"
            + "AnimationMemory: " + ByteToMegaByte(GetTotalAnimationMemory()).ToString("F2") + "\n"
            + "AudioMemory: " + ByteToMegaByte(GetTotalAudioMemory()).ToString("F2") + "\n"
            + "MonoHeap: " + ByteToMegaByte((int)Profiler.GetMonoHeapSize()).ToString("F2") + "\n"
            + "MonoUsed: " + ByteToMegaByte((int)Profiler.GetMonoUsedSize()).ToString("F2") + "\n"
            ;
	}

    void OnPress(bool isDown)
    {
        labelStatus.gameObject.SetActive(isDown);
    }
}
