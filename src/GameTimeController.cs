using UnityEngine;

/// <summary>
/// Oyun saati. Saat dakika olarak tutulur (0..1440). Gerçek bir saniye oyunda bir dakikadır, bir
/// gün 24 gerçek dakika sürer; oyun her açılışta öğle 12:00'de başlar. Gece/gündüz kapalıyken saat
/// 12:00'de durur. Galeri ve modifiye merkezindeyken (modDegis(false)) saat bekler.
/// </summary>
public class GameTimeController : MonoBehaviour
{
	float oyunSaati = 720f;
	bool gunDongusu = true;
	bool suruste = true;
	int gosterilen = -1;
	MenuYonet mnYonet;

	void Start()
	{
		mnYonet = GameObject.Find("AracOrganize").GetComponent<MenuYonet>();
		// Kyt77: 0 açık, -1 kapalı (ayarlar menüsü)
		if (PlayerPrefs.GetInt("Kyt77") < 0) disableDayNightCycle();
		else enableDayNightCycle();
	}

	void Update()
	{
		if (gunDongusu && suruste)
		{
			oyunSaati += Time.deltaTime;
			if (oyunSaati >= 1440f) oyunSaati -= 1440f;
		}

		// Ekrandaki saat yalnızca dakika değişince yazılır.
		int dk = (int)oyunSaati;
		if (dk != gosterilen)
		{
			gosterilen = dk;
			mnYonet.saatGuncelle((dk / 60).ToString("00") + " : " + (dk % 60).ToString("00"));
		}
	}

	/// <summary>
	/// Günün kaçıncı dakikası; /60 saat verir.
	/// </summary>
	public float readGameTime()
	{
		return oyunSaati;
	}

	public void enableDayNightCycle()
	{
		gunDongusu = true;
	}

	public void disableDayNightCycle()
	{
		gunDongusu = false;
		oyunSaati = 720f;
	}

	/// <summary>
	/// false: galeri ya da modifiye merkezi, saat bekler; true: sürüşe dönüldü.
	/// </summary>
	public void modDegis(bool sur)
	{
		suruste = sur;
	}
}
