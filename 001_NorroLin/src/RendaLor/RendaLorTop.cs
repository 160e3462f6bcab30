using System.Collections.Generic;
using UnityEngine;
using Torravan;
using Menu;
using FOX3api;

namespace RendaLor
{
	/// <summary>
	/// Top of the home screen: the page menus under it (shop, match, home, team, players), one shown at a
	/// time and switched by the swipe footer, plus the navigator and the buttons the tutorial points
	/// at.
	/// </summary>
	public class RendaLorTop : GameMenuBase
	{
		private Dictionary<Page, GameMenuBase> menus;
		private WidgetHomeFooter footer;

		/// <summary>
		/// Sets up every page, the footer and, after the tutorial, the navigator; the page left last
		/// time (SceneHome.nowPage) comes first.
		/// </summary>
		public override void Setup()
		{
			CollectMenus();
			foreach (KeyValuePair<Page, GameMenuBase> pair in menus)
			{
				pair.Value.gameObject.SetActive(pair.Key == SceneHome.nowPage);
			}
			foreach (GameMenuBase menu in menus.Values)
			{
				menu.Setup();
			}

			if (footer == null)
			{
				WidgetHomeFooter.Options options = new WidgetHomeFooter.Options();
				options.startPage = SceneHome.nowPage;
				options.callbackChange = OnPageChanged;
				footer = WidgetHomeFooter.Create(gameObject, options);
			}
			ShowPage(SceneHome.nowPage);

			if (SingletonMono<TutorialProxy>.instance.IsTutorialFinished)
			{
				SetupNavi();
			}
		}

		public void EventsReady()
		{
			CollectMenus();
			foreach (GameMenuBase menu in menus.Values)
			{
				menu.BuildHomeBanners();
			}
		}

		public void HomeDataReady()
		{
			CollectMenus();
			GameMenuBase shop;
			if (menus.TryGetValue(Page.Shop, out shop))
			{
				((ShopMenu)shop).HomeDataReady();
			}
		}

		public bool IsMenusReady()
		{
			CollectMenus();
			foreach (GameMenuBase menu in menus.Values)
			{
				if (!menu.IsMenuReady())
				{
					return false;
				}
			}
			return true;
		}

		public void EnableSwipe()
		{
			if (footer != null)
			{
				footer.EnableSwipe(true);
			}
		}

		public void SetupNavi()
		{
			if (MenuNavi.instance != null)
			{
				return;
			}
			MenuNavi.Options options = new MenuNavi.Options();
			options.tapProgress = true;
			MenuNavi navi = MenuNavi.Create(gameObject, options, MenuNavi.Mode.Common);
			navi.UpdateFromScreen(ConfigScreenType.HOME_TOP);
		}

		#region Tutorial targets

		public UIWidget GetTeamFooterButton()
		{
			return (footer != null) ? footer.TeamFooterButton : null;
		}

		public UIWidget GetManagerButton()
		{
			return GetMenuButton(Page.Team, "MenuTeamPanel/ButtonPanel02");
		}

		public UIWidget GetTeamButton()
		{
			return GetMenuButton(Page.Team, "MenuTeamPanel/ButtonPanel01");
		}

		public UIWidget GetMatchButton()
		{
			return GetMenuButton(Page.Match, "MenuMatchPanel/ButtonPanel01");
		}

		public UIWidget GetExhibitionButton()
		{
			return GetMenuButton(Page.Match, "MenuMatchPanel/ButtonPanel02");
		}

		/// <summary>
		/// The tutorial scouts on the shop page (SceneHome.nowPage is Shop), whose gacha panel opens
		/// the free gacha.
		/// </summary>
		public UIWidget GetGachaButton()
		{
			CollectMenus();
			GameMenuBase menu;
			return menus.TryGetValue(Page.Shop, out menu) ? ((ShopMenu)menu).GetGachaPanelWidget() : null;
		}

		private UIWidget GetMenuButton(Page page, string path)
		{
			CollectMenus();
			GameMenuBase menu;
			if (!menus.TryGetValue(page, out menu))
			{
				return null;
			}
			Transform t = menu.transform.FindChild(path);
			return (t != null) ? SimpleButtonUtility.GetButtonWidget(t.gameObject) : null;
		}

		#endregion

		/// <summary>
		/// The page menus are the children of this object named after their menu class.
		/// </summary>
		private void CollectMenus()
		{
			if (menus != null)
			{
				return;
			}
			menus = new Dictionary<Page, GameMenuBase>();
			AddMenu<ShopMenu>(Page.Shop);
			AddMenu<MatchMenu>(Page.Match);
			AddMenu<HomeMenu>(Page.Home);
			AddMenu<TeamMenu>(Page.Team);
			AddMenu<PlayerMenu>(Page.Player);
		}

		private void AddMenu<T>(Page page) where T : GameMenuBase
		{
			Transform t = transform.FindChild(typeof(T).Name);
			T menu = (t != null) ? t.GetComponent<T>() : null;
			if (menu != null)
			{
				menus[page] = menu;
			}
		}

		private void OnPageChanged(int now, int prev, GameObject nowObj, GameObject prevObj)
		{
			ShowPage((Page)now);
		}

		private void ShowPage(Page page)
		{
			SceneHome.nowPage = page;
			foreach (KeyValuePair<Page, GameMenuBase> pair in menus)
			{
				pair.Value.gameObject.SetActive(pair.Key == page);
			}
			GameMenuBase menu;
			if (menus.TryGetValue(page, out menu))
			{
				menu.PreparePageIn();
			}
			string bg = SceneHome.GetBgFilename(page);
			if (bg != null && SingletonMono<MenuBG>.instance != null)
			{
				SingletonMono<MenuBG>.instance.ShowBackground(bg, true);
			}
		}
	}
}
