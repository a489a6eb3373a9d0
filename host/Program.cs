// The start: builds scene 0 and reads the player's commands from standard input, one per line
// (see Oyun.Yardim and the README).
using System;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Oyun.Baslat();
        Console.WriteLine("Başlangıç ekranı yüklendi. Komutlar için: yardim");
        string satir;
        while ((satir = Console.ReadLine()) != null && satir.Trim() != "cik")
        {
            string cikti = Oyun.Komut(satir);
            if (cikti.Length > 0) Console.WriteLine(cikti);
        }
        // Unity writes the PlayerPrefs to disk when the application quits.
        UnityEngine.PlayerPrefs.Save();
    }
}
