using System.Reflection;
using UnityEngine;
using static Build;

/// <summary>
/// The arsenal panel: GUIWdConfigController and its suit, enemy, gun and throwable tabs, each a list
/// (GUISc* with a UIGrid and its row prefab) and a detail panel (GUIWd*Info with its level pips), the
/// throwable slot popup and the coins; and the inspector values of the arsenal's managers.
/// </summary>
public static class MenuArsenal
{
	public static GameObject Build(GameObject parent) => Add<GUIWdConfigController>("panelArsenal", parent, c =>
	{
		GameObject go = c.gameObject;
		Add<GUICoinInfo>("Coins", go, i => i.type = CurrencyType.HARD);
		Add<UISprite>("spSuitColor", go).gameObject.AddComponent<GUIItemColorSuit>();

		c.panelPlayerSuit = Go("panelPlayerSuit", go);
		Add<GUIScSuit>("scSuit", c.panelPlayerSuit, s => s.prefab = Row<GUIWdSuit>("wdSuit"));
		Add<GUIWdSuitInfo>("wdSuitInfo", c.panelPlayerSuit, i => { Info(i); i.spIconSpeed = Pips(i, "spIconSpeed"); i.spIconDefense = Pips(i, "spIconDefense"); });

		c.panelEnemys = Go("panelEnemys", go);
		Add<GUIScEnemy>("scEnemy", c.panelEnemys, s => s.prefab = Row<GUIWdEnemy>("wdEnemy"));
		Add<GUIWdEnemyInfo>("wdEnemyInfo", c.panelEnemys, i =>
		{
			Info(i);
			i.spIconDamage = Pips(i, "spIconDamage"); i.spIconSpeed = Pips(i, "spIconSpeed"); i.spIconDefense = Pips(i, "spIconDefense");
		});

		c.panelWeaponGun = Go("panelWeaponGun", go);
		Add<GUIScWeaponGun>("scWeaponGun", c.panelWeaponGun, s => s.prefab = Row<GUIWdWeaponGun>("wdWeaponGun"));
		Add<GUIWdWeaponGunInfo>("wdWeaponGunInfo", c.panelWeaponGun, i =>
		{
			Info(i);
			i.spIconDamage = Pips(i, "spIconDamage"); i.spIconReached = Pips(i, "spIconReached");
			i.spIconSpeed = Pips(i, "spIconSpeed"); i.spIconBullets = Pips(i, "spIconBullets");
		});

		c.panelWeaponThrowable = Go("panelWeaponThrowable", go);
		Add<GUIScWeaponThrowable>("scWeaponThrowable", c.panelWeaponThrowable, s => s.prefab = Row<GUIWdWeaponThrowable>("wdWeaponThrowable"));
		Add<GUIWdWeaponThrowableInfo>("wdWeaponThrowableInfo", c.panelWeaponThrowable, i =>
		{
			Info(i);
			i.spIconDamage = Pips(i, "spIconDamage"); i.spIconBullets = Pips(i, "spIconBullets");
			i.panelConflict = Add<GUIWdWeaponThrowableConflict>(Go("wdWeaponThrowableConflict", c.panelWeaponThrowable, false));
		});

		c.btnSuit = Button("btnSuit", go, "SUITS");
		c.btnEnemys = Button("btnEnemys", go, "ENEMIES");
		c.btnWeapongGun = Button("btnWeapongGun", go, "GUNS");
		c.btnWeaponThrowable = Button("btnWeaponThrowable", go, "THROWABLES");
	}).gameObject;

	/// <summary>ManagerSuit's inspector values: each suit's colour.</summary>
	public static void Suits(ManagerSuit m)
	{
		m.GetSuitById(ManagerSuit.TRAJE_AZUL_GOOD_ID).color = new Color(0f, 0.4f, 1f);
		m.GetSuitById(ManagerSuit.TRAJE_ROJO_GOOD_ID).color = Color.red;
		m.GetSuitById(ManagerSuit.TRAJE_VERDE_GOOD_ID).color = Color.green;
	}

	/// <summary>A row prefab; the start names each row after the item it shows, so `tap ITEM_ID ShowInfo` reaches it.</summary>
	static GameObject Row<T>(string name) where T : Component => Prefab(name, p => { Add<T>(p, r => Panel(r, "wdPrice", "lbPrice", "lbCoin")); p.AddComponent<ArsenalRowName>(); });

	/// <summary>A detail panel's price, upgrade and equip widgets with the labels they hold.</summary>
	static void Info(Component info)
	{
		Panel(info, "wdPrice", "lbPriceUnlock", "lbCoinUnlock", "lbCoin", "spBackgroundPrice");
		Panel(info, "wdUpgrade", "lbPriceUpgrade", "lbCoinUpgrade", "spBackgroundUpgrade");
		Panel(info, "wdState");
	}

	static void Panel(Component owner, string widget, params string[] inside)
	{
		FieldInfo w = owner.GetType().GetField(widget);
		if (w == null) return;
		UIWidget wd = Add<UIWidget>(widget, owner.gameObject);
		w.SetValue(owner, wd);
		foreach (string name in inside)
		{
			FieldInfo f = owner.GetType().GetField(name);
			if (f != null) f.SetValue(owner, Go(name, wd.gameObject).AddComponent(f.FieldType));
		}
	}

	/// <summary>A bar of five level pips, each sprite with a TweenScale that grows it when a level is gained.</summary>
	static GUIWdLevelIcon[] Pips(Component owner, string name)
	{
		GameObject bar = Go(name, owner.gameObject);
		GUIWdLevelIcon[] pips = new GUIWdLevelIcon[5];
		for (int i = 0; i < pips.Length; i++)
		{
			pips[i] = Add<GUIWdLevelIcon>("pip" + i, bar);
			pips[i].spIcon.spriteName = "pip";
			pips[i].spIconHover.spriteName = "pipLit";
			foreach (UISprite s in new[] { pips[i].spIcon, pips[i].spIconHover })
			{
				TweenScale t = s.gameObject.AddComponent<TweenScale>();
				t.from = Vector3.one * 0.5f;
				t.enabled = false;
			}
		}
		return pips;
	}
}

/// <summary>Names a list row after the item it shows (its icon's sprite), once its grid has set it up.</summary>
public class ArsenalRowName : MonoBehaviour
{
	void Start() => gameObject.name = transform.Find("spIcon").GetComponent<UISprite>().spriteName;
}
