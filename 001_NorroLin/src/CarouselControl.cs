/*
 * Lays out a row of page objects 640 units apart and slides them so the current page sits at x 0,
 * animating the shift in Update over animationTime. Build creates any pages missing up to
 * numberOfPages, adds the swipe detector and makes either a pager or a tab row. It reruns its full
 * setup whenever the page count or style differs from what it last built, and most public getters
 * call it first. Swipes and tab taps both go through MoveToPage, which updates the indicators and
 * calls moveCallback at once, while animationCompleteCallback fires only when the slide ends.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Horizontal pages side by side, one on screen at a time. Pages move by swipe, by tab or by
/// MoveAllPages; a pager row or a tab row shows the current page.
/// </summary>
public class CarouselControl : MonoBehaviour
{
	public enum CarouselStyle
	{
		NONE,
		PAGER,
		TABS,
	}

	/// <summary>
	/// isLeft is true when the pages move left, to the next page.
	/// </summary>
	public delegate void MoveCallback(bool isLeft);

	private const float TAB_HEIGHT = 60f;
	private const float TABS_Y_POSITION = 420f;
	private const float PAGE_SEPARATION = 640f;

	public int numberOfPages;
	public List<GameObject> pages;
	public CarouselStyle carouselStyle = CarouselStyle.PAGER;
	public float animationTime = 0.3f;
	/// <summary>
	/// Distance of the pager row below the pages' centre.
	/// </summary>
	public float bottomDotSeparation = 400f;
	public MoveCallback moveCallback;
	public MoveCallback animationCompleteCallback;

	private int currentPageIndex = 0;
	/// <summary>
	/// Below zero means every page can be reached by swipe; SetMaxLimitForSwipe sets it.
	/// </summary>
	private int maxValueToSwipe = -1;
	private bool isSwipeEnabled = true;
	private bool isAnimating = false;
	private bool isMovingLeft = false;
	/// <summary>
	/// animationRate runs from 0 to 1 over one slide; offset is the x of page 0, lerped from
	/// offsetFrom, the offset where the slide began.
	/// </summary>
	private float animationRate = 0f;
	private float offsetFrom = 0f;
	private float offset = 0f;
	private GameObject pagesRoot;
	private PagerControl pagerControl;
	private List<GameObject> tabs;
	private CarouselSwipe carouselSwipe;
	/// <summary>
	/// What the last full Build made; a mismatch with the current settings makes Build redo the
	/// swipe, pager and tabs.
	/// </summary>
	private CarouselStyle builtStyle = CarouselStyle.NONE;
	private int builtPageCount = -1;

	public bool IsSwipePermanentlyDisabled { get; set; }

	public bool IsSwipeEnabled
	{
		get { return isSwipeEnabled && !IsSwipePermanentlyDisabled; }
		set { isSwipeEnabled = value; }
	}

	public bool IsAnimating
	{
		get { return isAnimating; }
	}

	/// <summary>
	/// How many pages, from the first, can be reached by swiping.
	/// </summary>
	public int MaxValueToSwipe
	{
		// With 5 pages and a limit of 2 this is 2, so a left swipe from page 0 reaches page 1 but
		// not page 2; right swipes are not limited by it.
		get { return (maxValueToSwipe < 0) ? PageCount : Mathf.Min(maxValueToSwipe, PageCount); }
	}

	private int PageCount
	{
		// The pages list wins once it has entries, so pages set on the component count even when
		// numberOfPages is smaller.
		get { return (pages != null && pages.Count > 0) ? pages.Count : numberOfPages; }
	}

	private void Start()
	{
		Build();
	}

	private void Update()
	{
		if (builtPageCount != PageCount || builtStyle != carouselStyle)
		{
			Build();
		}
		if (!isAnimating)
		{
			return;
		}
		// With 0.3 s, a frame of about 0.033 s adds about 0.11, so a slide takes about 9 frames; a
		// time of zero or less finishes in one frame.
		animationRate = (animationTime > 0f) ? animationRate + Time.deltaTime / animationTime : 1f;
		if (animationRate >= 1f)
		{
			animationRate = 1f;
			isAnimating = false;
		}
		// Page index 2 gives a target of -1280, which puts page 2 at x 0 and page 3 at 640.
		float target = -currentPageIndex * PAGE_SEPARATION;
		offset = Mathf.Lerp(offsetFrom, target, animationRate);
		LayoutPages();
		if (!isAnimating)
		{
			// Clears the flag shared by all carousels, so items on the pages react to taps again.
			CarouselSwipe.ResetSwipping();
			if (animationCompleteCallback != null)
			{
				animationCompleteCallback(isMovingLeft);
			}
		}
	}

	public List<GameObject> GetPages()
	{
		Build();
		return pages;
	}

	public List<GameObject> GetTabs()
	{
		if (carouselStyle != CarouselStyle.TABS)
		{
			// Changing the style makes the Build below differ from what it last built, so it drops
			// any pager and makes the tabs.
			carouselStyle = CarouselStyle.TABS;
		}
		Build();
		return tabs;
	}

	public PagerControl GetPagerControl()
	{
		Build();
		return pagerControl;
	}

	public int GetCurrentPageIndex()
	{
		return currentPageIndex;
	}

	/// <summary>
	/// Jumps to the page without animation or callbacks.
	/// </summary>
	public void SetCurrentPageIndex(int index)
	{
		Build();
		currentPageIndex = Mathf.Clamp(index, 0, Mathf.Max(PageCount - 1, 0));
		isAnimating = false;
		offset = -currentPageIndex * PAGE_SEPARATION;
		LayoutPages();
		UpdateIndicators();
	}

	public void SetPagerControlYPosition(float y)
	{
		Build();
		// Stored negated because Build places the pager at -bottomDotSeparation, so a later
		// rebuild keeps this y.
		bottomDotSeparation = -y;
		if (pagerControl != null)
		{
			Vector3 pos = pagerControl.transform.localPosition;
			pagerControl.transform.localPosition = new Vector3(pos.x, y, pos.z);
		}
	}

	public void SetMaxLimitForSwipe(int max)
	{
		maxValueToSwipe = max;
	}

	/// <summary>
	/// Switches the pages' swipe, pager and tabs on or off.
	/// </summary>
	public void SetCarouselControlEnabled(bool isEnabled)
	{
		// Disabling this component also stops Update, so a running slide stays where it is;
		// OnSwipe and OnTabTapped check enabled too.
		enabled = isEnabled;
		if (carouselSwipe != null)
		{
			carouselSwipe.enabled = isEnabled;
		}
		if (pagerControl != null)
		{
			pagerControl.gameObject.SetActive(isEnabled);
		}
		if (tabs != null)
		{
			foreach (GameObject tab in tabs)
			{
				tab.SetActive(isEnabled);
			}
		}
	}

	/// <summary>
	/// Slides one page: left to the next page, right to the previous one.
	/// </summary>
	public void MoveAllPages(bool isLeft)
	{
		int next = currentPageIndex + (isLeft ? 1 : -1);
		if (next < 0 || next >= PageCount)
		{
			return;
		}
		MoveToPage(next, isLeft);
	}

	private void MoveToPage(int index, bool isLeft)
	{
		Build();
		isMovingLeft = isLeft;
		// The slide starts from the current offset, and the pager or tabs show the new page before
		// the slide begins.
		offsetFrom = offset;
		animationRate = 0f;
		isAnimating = true;
		currentPageIndex = index;
		UpdateIndicators();
		if (moveCallback != null)
		{
			moveCallback(isLeft);
		}
	}

	private void OnSwipe(NGUIDetectSwipe.Direction dir)
	{
		if (!enabled || !IsSwipeEnabled || isAnimating)
		{
			return;
		}
		if (dir == NGUIDetectSwipe.Direction.Left)
		{
			// Left means the next page; the swipe limit applies only in this direction.
			if (currentPageIndex + 1 < MaxValueToSwipe)
			{
				MoveAllPages(true);
			}
		}
		else if (dir == NGUIDetectSwipe.Direction.Right)
		{
			MoveAllPages(false);
		}
	}

	private void OnTabTapped(string tabName, int tabIndex)
	{
		if (!enabled || isAnimating || tabIndex == currentPageIndex)
		{
			return;
		}
		// A tab further right counts as moving left, the same sense as a left swipe to the next
		// page.
		MoveToPage(tabIndex, tabIndex > currentPageIndex);
	}

	/// <summary>
	/// Makes the missing pages, the swipe area and the pager or tab row for the current settings.
	/// </summary>
	private void Build()
	{
		if (pages == null)
		{
			pages = new List<GameObject>();
		}
		if (pages.Count < numberOfPages)
		{
			if (pagesRoot == null)
			{
				pagesRoot = NGUITools.AddChild(gameObject);
				pagesRoot.name = "Pages";
			}
			for (int i = pages.Count; i < numberOfPages; i++)
			{
				GameObject page = NGUITools.AddChild(pagesRoot);
				page.name = "Page" + i;
				pages.Add(page);
			}
		}
		// Missing pages are still added above even when nothing else needs rebuilding.
		if (builtPageCount == PageCount && builtStyle == carouselStyle)
		{
			return;
		}
		builtPageCount = PageCount;
		builtStyle = carouselStyle;

		if (carouselSwipe == null)
		{
			carouselSwipe = Torravan.GameObjectHelper.TryAddComponent<CarouselSwipe>(gameObject);
			carouselSwipe.callbackSwipe = OnSwipe;
		}

		if (carouselStyle == CarouselStyle.PAGER)
		{
			if (pagerControl == null)
			{
				GameObject pagerObj = NGUITools.AddChild(gameObject);
				pagerObj.name = "Pager";
				pagerControl = pagerObj.AddComponent<PagerControl>();
			}
			PagerControl.Options options = new PagerControl.Options();
			options.pageNum = PageCount;
			options.startPageNo = currentPageIndex;
			options.position = new Vector2(0f, -bottomDotSeparation);
			PagerControl.Create(pagerControl.gameObject, options);
		}
		else if (pagerControl != null)
		{
			Destroy(pagerControl.gameObject);
			pagerControl = null;
		}

		// Tabs are destroyed and remade on each rebuild, since their width and count depend on the
		// page count.
		if (tabs != null)
		{
			foreach (GameObject tab in tabs)
			{
				Destroy(tab);
			}
			tabs = null;
		}
		if (carouselStyle == CarouselStyle.TABS)
		{
			BuildTabs();
		}

		currentPageIndex = Mathf.Clamp(currentPageIndex, 0, Mathf.Max(PageCount - 1, 0));
		offset = -currentPageIndex * PAGE_SEPARATION;
		LayoutPages();
		UpdateIndicators();
	}

	private void BuildTabs()
	{
		tabs = new List<GameObject>();
		int count = PageCount;
		if (count <= 0)
		{
			return;
		}
		// The row spans one page width: with 3 tabs each is about 213.3 wide, centred at about
		// -213.3, 0 and 213.3.
		float tabWidth = PAGE_SEPARATION / count;
		for (int i = 0; i < count; i++)
		{
			GameObject tab = NGUITools.AddChild(gameObject);
			tab.name = "Tab" + i;
			tab.transform.localPosition = new Vector3(-PAGE_SEPARATION * 0.5f + tabWidth * (i + 0.5f), TABS_Y_POSITION, 0f);
			tab.AddComponent<UIPanel>();
			GameObject texture = NGUITools.AddChild(tab);
			texture.name = "Texture";
			texture.AddComponent<UISprite>();
			texture.AddComponent<UIEventTrigger>();
			GameObject label = NGUITools.AddChild(tab);
			label.name = "Label";
			label.AddComponent<UILabel>();

			TabElement element = tab.AddComponent<TabElement>();
			element.tabIndex = i;
			element.size = new Vector2(tabWidth, TAB_HEIGHT);
			// Inner tabs get the middle look, and the last tab of two or more is reversed; the
			// first keeps the default.
			if (i > 0 && i < count - 1)
			{
				element.SetMiddleTab();
			}
			if (i == count - 1 && count > 1)
			{
				element.RevertTab();
			}
			element.AddTappingCallback(OnTabTapped);
			tabs.Add(tab);
		}
	}

	private void LayoutPages()
	{
		if (pages == null)
		{
			return;
		}
		for (int i = 0; i < pages.Count; i++)
		{
			if (pages[i] == null)
			{
				continue;
			}
			Transform t = pages[i].transform;
			// Only x is set; each page keeps its own y and z.
			t.localPosition = new Vector3(offset + i * PAGE_SEPARATION, t.localPosition.y, t.localPosition.z);
		}
	}

	private void UpdateIndicators()
	{
		if (pagerControl != null)
		{
			pagerControl.SetPage(currentPageIndex);
		}
		if (tabs != null)
		{
			for (int i = 0; i < tabs.Count; i++)
			{
				tabs[i].GetComponent<TabElement>().SetEnabled(i == currentPageIndex);
			}
		}
	}
}
