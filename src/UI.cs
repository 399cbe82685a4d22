using System.Linq;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Singleton canvas owning all views, creating each from its prefab on first request.
/// </summary>
public class UI : MonoBehaviour
{
	#region Fields

	public List<GameView> menuPrefabs = new List<GameView>();

	List<GameView> menus = new List<GameView>();

	RectTransform viewContainer;
	RectTransform overlayContainer;

	Canvas canvasRoot;

	#endregion

	#region Singleton

	static UI instance;

	public static UI Instance
	{
		get
		{
			if(!instance)
			{
				instance = FindObjectOfType<UI>();
				if(!instance)
				{
					// Falls back to the _UI prefab in Resources when no UI is in the scene.
					instance = Instantiate(Resources.Load("_UI", typeof(UI))) as UI;
				}
				// Kept across level loads so views and their state survive scene changes.
				DontDestroyOnLoad(Instance.gameObject);
			}
			return instance;
		}
	}

	#endregion

	#region Properties

	public static Canvas CanvasRoot
	{
		get { return Instance.canvasRoot ?? (Instance.canvasRoot = Instance.GetComponent<Canvas>()); }
	}

	/// <summary>
	/// Lazily built full-stretch container: zero anchors to one and zero sizeDelta fill the parent.
	/// </summary>
	static RectTransform ViewContainer
	{
		get 
		{
			if(!Instance.viewContainer)
			{
				Instance.viewContainer = new GameObject("View Container").AddComponent<RectTransform>();
				Instance.viewContainer.transform.SetParent(Instance.transform);
				Instance.viewContainer.transform.localScale = Vector3.one;

				Instance.viewContainer.anchorMax = Vector2.one;
				Instance.viewContainer.anchorMin = Vector2.zero;
				Instance.viewContainer.sizeDelta = Vector2.zero;
			}
			return Instance.viewContainer;
		}
	}

	#endregion

	#region Methods

	public static T GetView<T>(ViewId id) where T : GameView
	{
		return GetView(id) as T;
	}

	public static GameView GetView(ViewId id)
	{
		// Views are cached, so each id is instantiated at most once per UI instance.
		var view = Instance.menus.FirstOrDefault(v => v.id == id);
		if(!view)
		{
			view = Instance.menuPrefabs.FirstOrDefault(v => v.id == id);
			if(view)
			{
				view = Instantiate(view, Vector3.zero, Quaternion.identity) as GameView;
				view.transform.SetParent(ViewContainer);
				view.transform.localScale = Vector3.one;
				view.GetComponent<RectTransform>().sizeDelta = Vector2.zero;
				Instance.menus.Add(view);
				// Re-sorting after each add keeps sibling order matching order, so higher order
				// draws on top.
				SortMenus();
			}
			else
			{
				// Returns null here, and OpenView then throws on view.Open.
				Debug.LogError("No prefab for a view with the id [" + id + "] found.");
			}
		}
		return view;
	}

	public static void OpenView(ViewId id, bool closeOthers = true)
	{ 
		var view = GetView(id);
		view.Open(closeOthers);
	}

	static void SortMenus()
	{
		Instance.menus.Sort((a, b) => { return a.order.CompareTo(b.order); });
		Instance.menus.ForEach(v => { v.transform.SetAsLastSibling(); });
	}

	#endregion
}
