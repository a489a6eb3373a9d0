// Test helpers: a game started from a save file the test made, driven through the host's own
// scenes and commands, and a look at private state where the game keeps it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Oturum
{
    const BindingFlags Her = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    // Starts the game at scene 0 from a fresh save file holding the given keys.
    public static void Yeni(params (string anahtar, object deger)[] kayit)
    {
        string dosya = Path.Combine(Path.GetTempPath(), "kamyon-test-" + Guid.NewGuid().ToString("N") + ".txt");
        File.WriteAllLines(dosya, kayit.Select(k => k.anahtar + "\t" + k.deger));
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", dosya);
        UnityEngine.Random.InitState(7);
        Oyun.Baslat();
    }

    // A later visit (so no intro) with no load, 10000 money and 200 litres, unless the given keys
    // say otherwise: the start button loads the driving scene, and the map's start button goes
    // to the driving screen.
    public static void Surus(params (string anahtar, object deger)[] kayit)
    {
        var temel = new (string, object)[] { ("Kyt10", 1), ("Kyt52", -1), ("Kyt61", 10000), ("Kyt62", 200), ("IlkReklam", 1) };
        Yeni(temel.Where(t => !kayit.Any(k => k.anahtar == t.Item1)).Concat(kayit).ToArray());
        K("tikla BaslaButonu");
        K("bekle 20");
        K("tikla StartButonu");
        K("bekle 5");
    }

    public static string K(string komut)
    {
        string cikti = Oyun.Komut(komut);
        Assert.True(Engine.Errors.Count == 0, string.Join("\n", Engine.Errors));
        return cikti;
    }

    public static MenuYonet Menu { get { return GameObject.Find("AracOrganize").GetComponent<MenuYonet>(); } }
    public static qq Q { get { return GameObject.Find("AracOrganize").GetComponent<qq>(); } }
    public static GameObject Cekici { get { return GameObject.Find("Cekici" + Q.arac); } }

    public static T Alan<T>(object o, string ad) { return (T)o.GetType().GetField(ad, Her).GetValue(o); }
    public static void Ata(object o, string ad, object deger) { o.GetType().GetField(ad, Her).SetValue(o, deger); }
    public static object Cagir(object o, string metot, params object[] a) { return o.GetType().GetMethod(metot, Her).Invoke(o, a); }

    public static string Kayit(string anahtar) { return PlayerPrefs.GetString(anahtar); }
}
