/*
 * Builds the menu's on-screen text in five languages and wraps it in Unity rich-text colour and
 * size tags. The field dill picks the language in every block. mesajMetni picks a message by
 * number, writes it into the shared str field, adds the tags and passes the result to
 * sadeceMetinA. birlesikMetin fills str through birlestir with per-language labels and returns it.
 * basliklar builds a heading in a local variable and returns it wrapped in col1 and a closing tag.
 * Several messages read other fields (memori, kazanc, arFiyati and the cargo fields), so those
 * must hold the right values before the call.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.Networking;
using Firebase.Analytics;


public partial class MenuYonet : MonoBehaviour {

    /// <summary>
    /// Writes its result into the shared str field rather than returning it, then hands str to
    /// sadeceMetinA at the end. Each block is a separate if, so exactly one block runs for a given
    /// mn from 1 to 23. Within a block, a dill value outside 0–4 sets no text, so str keeps
    /// whatever it held before, and the block's tag wrapping is still applied to that old text.
    /// </summary>
    void mesajMetni(int mn)
    {
        // colS1 opens a red (#ff0000) colour tag and colS2 closes any colour tag. Unity rich text
        // needs each opening colour tag to have a matching close, so the blocks pair these with
        // col1 or colS1 openings.
        string colS1 = "<color=#ff0000>";
        string colS2 = "</color>";
        if(mn==1)
        {
            // Every block maps dill the same way: 0 Turkish, 1 English, 2 Portuguese, 3 Russian, 4
            // German.
            if(dill==0)
            str = "Gizlilik politikasını gör?";
            if (dill == 1)
                str = "See Privacy Policy?";
            if (dill == 2)
                str = "Ver política de privacidade?";
            if (dill == 3)
                str = "Cм политика\nконфиденциальности?";
            if (dill == 4)
                str = "Siehe Datenschutzerklärung?";

            // Wraps the whole line in col1 and colS2, so the entire question shows in one colour.
            str = col1 + str + colS2;
        }
        if (mn == 2)
        {
            if (dill == 0)
                str = "Uygulamaya puan verin!";
            if (dill == 1)
                str = "Rate us!";
            if (dill == 2)
                str = "Nos avalie!";
            if (dill == 3)
                str = "Oцените нас!";
            if (dill == 4)
                str = "Bewerten Sie uns!";
            str = col1 + str + colS2;
        }
        if (mn == 3)
        {
            // The translated text ends its first sentence with colS2. Only the opening col1 is
            // added afterwards, so just the first sentence is coloured and the question below it
            // is plain.
            if (dill == 0)
                str = "Çekicinizi zevkinize uydurun."+colS2+"\nModifiye merkezine geç?\n\n";
            if (dill == 1)
                str = "Customize your ride."+colS2+"\nGo to tuning garage?\n\n";
            if (dill == 2)
                str = "Personalize seu caminhão."+colS2+"\nVá para a garagem de afinação?\n\n";
            if (dill == 3)
                str = "Настройте свой грузовик."+colS2+"\nПерейти в тюнинг-гараж?\n\n";
            if (dill == 4)
                str = "Verbessern sie ihren LKW."+colS2+"\nGehe in die Werkstatt?\n\n";
            str = col1 + str;
        }
        if (mn == 4)
        {
            // Same pattern as message 3: a literal </color> after the heading line, with col1
            // added afterwards. The 2000 TL amount is fixed text in each string, not computed from
            // any field.
            if(dill==0)
                str = "Video İzle Puan Kazan!</color>\n"+ "Bir sponsor videosu izleyerek\n" + "2000 TL sanal para kazanabilirsiniz.\n\n" +
            "Videoyu izle?";
            if (dill == 1)
                str = "Watch Video, Earn Money!</color>\n" + "You can earn 2000 TL virtual money\n" + "by watching a sponsor Ad video.\n\n" +
            "Watch?";
            if (dill == 2)
                str = "Assista ao vídeo, ganhe dinheiro!</color>\n" + "Você pode ganhar um dinheiro virtual de 2000 TL assistindo a um vídeo de anúncio do patrocinador. \n\n" +
            "Ver?";
            if (dill == 3)
                str = "Зарабатывать деньги!</color>\n" + "Вы можете заработать 2000 TL\n" + "виртуальных денег, посмотрев\n" + "рекламное видео спонсора. \n Смотреть?";
            if (dill == 4)
                str = "Video ansehen, Geld verdienen!</color>\n" + "Sie können 2000 TL virtuelles\n" + "Geld verdienen, indem Sie ein\n" + "Sponsoren-Anzeigenvideo ansehen.\n" +
            "Sehen?";
            str = col1 + str;
        }
        if (mn == 5)
        {
            if (dill == 0)
                str = "2000 TL Kazandınız!";
            if (dill == 1)
                str = "You've just earned 2000 TL!";
            if (dill == 2)
                str = "Você acabou de ganhar 2000 TL!";
            if (dill == 3)
                str = "Вы только что заработали 2000 TL!";
            if (dill == 4)
                str = "Sie haben 2000 TL verdient!";
            // Uses its own literal colour tag instead of col1. Message 9 uses the same tag.
            str = "<color=#1DCF00>"+str + colS2;
        }
        if (mn == 6)
        {
            if(dill==0)
                str = "Parça alındı";
            if (dill == 1)
                str = "Item purchased";
            if (dill == 2)
                str = "Item comprado";
            if (dill == 3)
                str = "Товар куплен";
            if (dill == 4)
                str = "Produkt gekauft";
            // Colours only the "item purchased" line and ends it with a newline, so the money line
            // below is appended uncoloured.
            str = col1 + str + "</color>\n";
            // Picks the follow-up line from kazanc. For example, kazanc 0 gives the "no money
            // left" text. Kazanc 1500 gives the label followed directly by sf(kazanc), with no
            // space or separator added here.
            if(kazanc<1)
            {
                if (dill == 0)
                    str = str + "Hiç paranız kalmadı";
                if (dill == 1)
                    str = str + "You have no money left";
                if (dill == 2)
                    str = str + "Você não tem dinheiro";
                if (dill == 3)
                    str = str + "У вас нет денег осталось";
                if (dill == 4)
                    str = str + "Sie haben kein Geld";
            }
                
            else
            {
                if (dill == 0)
                    str = str + "Kalan paranız" + sf(kazanc);
                if (dill == 1)
                    str = str + "Remaining money" + sf(kazanc);
                if (dill == 2)
                    str = str + "Dinheiro restante" + sf(kazanc);
                if (dill == 3)
                    str = str + "Оставшиеся деньги" + sf(kazanc);
                if (dill == 4)
                    str = str + "Verbleibendes Geld" + sf(kazanc);
            }
            
        }
        if (mn == 7)
        {
            // A fixed hint with line breaks placed for the dialog width, wrapped in col1 and colS2
            // at the end of the block.
            if (dill == 0)
                str = "İlk yük istasyonu\nbiraz ileride\nsol tarafta yer almaktadır.";
            if (dill == 1)
                str = "First cargo station\nis located ahead\non your left hand side.";
            if (dill == 2)
                str = "A primeira estação de\ncarga está localizada à\nfrente do seu lado esquerdo.";
            if (dill == 3)
                str = "Первая грузовая\nстанция находится\nсправа от вас.";
            if (dill == 4)
                str = "Die erste Ladestation\nbefindet sich vor Ihnen\nauf der linken Seite.";
            str = col1 + str + colS2;
        }
        if (mn == 8)
        {
            // The heading is closed by a literal </color> inside each string. The second line
            // stays plain once col1 is prefixed below.
            if (dill == 0)
                str = "Galeriyi Gez</color>\n" + "Galerideki çekicilere bir göz atın";
            if (dill == 1)
                str = "Visit Showroom</color>\n" + "Take a look at the trucks";
            if (dill == 2)
                str = "Visite o Showroom</color>\n" + "Dê uma olhada nos caminhões";
            if (dill == 3)
                str = "Посетите дилера</color>\n" + "Посмотрите на грузовики";
            if (dill == 4)
                str = "Besuchen Sie den Showroom</color>\n" + "Schau dir die Lastwagen an";

            str = col1 + str ;
        }
        if (mn == 9)
        {
            if (dill == 0)
                str = "Çekiciniz onarıldı";
            if (dill == 1)
                str = "Your truck is repaired";
            if (dill == 2)
                str = "Seu caminhão é reparado";
            if (dill == 3)
                str = "Ваш грузовик отремонтирован";
            if (dill == 4)
                str = "Ihr LKW ist repariert";

            // Same literal colour tag as message 5, wrapped around the whole line.
            str = "<color=#1DCF00>" + str + colS2;
        }
        if (mn == 10)
        {
            if (dill == 0)
                str = "Aksesuar kaldırıldı";
            if (dill == 1)
                str = "Item removed";
            if (dill == 2)
                str = "Item removido";
            if (dill == 3)
                str = "Предмет удален";
            if (dill == 4)
                str = "Produkt entfernt";
            // Messages 10 and 11 both close the colour and add a trailing newline after the text.
            str = col1 + str + "</color>\n";
        }
        if (mn == 11)
        {
            if (dill == 0)
                str = "İşlem tamamlandı";
            if (dill == 1)
                str = "Done";
            if (dill == 2)
                str = "Completo";
            if (dill == 3)
                str = "Завершенный";
            if (dill == 4)
                str = "Erledigt";
            str = col1 + str + "</color>\n";
        }
        if (mn == 12)
        {
            // rtS is built once before the language branches, so every language shows the same
            // formatted repair cost. With the custom format "# ###", a memori of 2500 becomes "2
            // 500", which is then wrapped in red and followed by " TL".
            string rtS = colS1 + memori.ToString("# ###")+ colS2 +" TL";
            // The heading closes the colour with colS2, and colS1 is added at the end of the
            // block, so only the heading and the amount inside rtS are red.
            if(dill==0)
                str = "Çekiciniz hasar aldı!"+colS2+"\nOnarım için kazancınızdan\n" + rtS + " kesinti yapılacaktır.\n" +
                "Para ödemek yerine bir\n" + "sponsor video izlemek ister misiniz?";
            if (dill == 1)
                str = "Your truck is damaged!" + colS2 + "\nRepair cost: " + rtS + "\n" +
                    "Instead of paying this amount,\n" + "do you want to watch a video ad\n" + "to repair your truck?";
            if (dill == 2)
                str = "Seu caminhão está danificado!" + colS2 + "\nReparação cust: " + rtS + "\n" +
                     "Em vez de pagar dinheiro,\n" + "Você quer assistir a um anúncio\n" + "em vídeo para reparar seu caminhão?";
            if (dill == 3)
                str = "Ваш грузовик поврежден!" + colS2 + "\nРемонт стоит: " + rtS + "\n" +
                     "вместо того, чтобы платить деньги,\n" + "Вы хотите посмотреть видеообъявление\n" + "для ремонта вашего грузовика.?";
            if (dill == 4)
                str = "Ihr LKW ist beschädigt!" + colS2 + "\nReparaturkosten: " + rtS + "\n" +
                    "Anstatt Geld zu zahlen,\n" + "Möchten Sie eine Videoanzeige ansehen,\n" + "um Ihren LKW zu reparieren?";
            str = colS1 + str;
        }
        if (mn == 13)
        {
            // The amount uses memori.ToString() with no format, so 2500 shows as "2500", unlike
            // message 12. The string gets no outer wrapping, and the trailing spaces are part of
            // the text that sadeceMetinA receives.
            if (dill == 0)
                str = "Kırmızı ışık ihlali: " + colS1+memori.ToString()+" TL "+ colS2 + "           Geri al? ";
            if (dill == 1)
                str = "Red light violation: " + colS1 + memori.ToString() + " TL " + colS2 + "          Undo?    ";
            if (dill == 2)
                str = "Violação da luz vermelha: " + colS1 + memori.ToString() + " TL " + colS2 + " Desfazer?    ";
            if (dill == 3)
                str = "Нарушение красного света: " + colS1 + memori.ToString() + " TL " + colS2 + " Oтменить?    ";
            if (dill == 4)
                str = "Rote Ampel überfahren:  " + colS1 + memori.ToString() + " TL " + colS2 + " stornieren?    ";
        }
        if (mn == 14)
        {
            // Same text as message 13 without the undo prompt and padding.
            if (dill == 0)
                str = "Kırmızı ışık ihlali: " + colS1 + memori.ToString()+" TL" + colS2;
            if (dill == 1)
                str = "Red light violation: " + colS1 + memori.ToString() + " TL" + colS2;
            if (dill == 2)
                str = "Violação da luz vermelha: " + colS1 + memori.ToString() + " TL" + colS2;
            if (dill == 3)
                str = "Нарушение красного света: " + colS1 + memori.ToString() + " TL" + colS2;
            if (dill == 4)
                str = "Rote Ampel überfahren: " + colS1 + memori.ToString() + " TL" + colS2;
            // Wraps the whole line in a second red tag pair, so the already-red amount sits nested
            // inside an outer red span.
            str = colS1 + str + colS2;
        }
        if (mn == 15)
        {
            // A yellow (#ffff00) tag that each cargo value is wrapped in, so values stand out from
            // the translated labels.
            string sariRenk = "<color=#ffff00>";
            // Reads yuklemeYeri, teslimYerim, yukAdi, yukTon, yukMesKm and navlun as they stand at
            // call time, so they must be filled before this message is requested. This block adds
            // no outer wrapping.
            if (dill == 0)
                str = sariRenk + yuklemeYeri + colS2 + "-" + sariRenk + teslimYerim + colS2 + " Arası " + sariRenk + yukAdi + colS2 + " Nakli" +
                    "\nAğırlık " + sariRenk + yukTon + colS2 + " Ton. Mesafe " + sariRenk + yukMesKm + colS2 + " Km" +
                    "\nBu işin getirisi:"+sariRenk+sf(navlun)+colS2;

            if (dill == 1)
                str = "From: " + sariRenk + yuklemeYeri + colS2 + " to: " + sariRenk + teslimYerim + colS2 + " Cargo: " + sariRenk + yukAdi + colS2
                    + "\nWeight " + sariRenk + yukTon + colS2 + " T. Distance " + sariRenk + yukMesKm + colS2 + " Km" +
                    "\nIncome:" + sariRenk+ sf(navlun) + colS2;

            if (dill == 2)
                str = sariRenk + yuklemeYeri + colS2 + "-" + sariRenk + teslimYerim + colS2 + " Carga: " + sariRenk + yukAdi + colS2
                    + "\nPeso " + sariRenk + yukTon + colS2 + " Ton. Distância " + sariRenk + yukMesKm + colS2 + " Km" +
                    "\nPagamento:" + sariRenk + sf(navlun) + colS2;

            if (dill == 3)
                str = sariRenk + yuklemeYeri + colS2 + "-" + sariRenk + teslimYerim + colS2 + " Груз: " + sariRenk + yukAdi + colS2
                    + "\nВес " + sariRenk + yukTon + colS2 + " Тонна. Расстояние " + sariRenk + yukMesKm + colS2 + " Km" +
                    "\nДоход:" + sariRenk + sf(navlun) + colS2;

            if (dill == 4)
                str = sariRenk + yuklemeYeri + colS2 + "-" + sariRenk + teslimYerim + colS2 + " Ladung: " + sariRenk + yukAdi + colS2
                    + "\nGewicht " + sariRenk + yukTon + colS2 + " Tonne. Distanz " + sariRenk + yukMesKm + colS2 + " Km" +
                    "\nEinkommen:" + sariRenk + sf(navlun) + colS2;
        }
        if (mn == 16)
        {
            // The format "## ###" groups the last three digits, so a memori of 12500 becomes "12
            // 500". The result is wrapped in red and followed by " Tl".
            string cezaS = colS1 + memori.ToString("## ###")+colS2+" Tl";

            // The heading ends with a literal </color>, and the body sits inside a size 24 tag.
            // colS1 is prefixed at the end of the block, so only the heading and the fee are red.
            if (dill == 0)
                str = "Dorse Yükününden Vazgeç!</color>" + "<size=24>\n\nMevcut yükünüzü teslimden\n" + 
                    "vazgeçmeniz halinde \n" + cezaS + " ceza ödersiniz.\n" + "Yükü bırakmak istediğinizden\n"+
                    "Emin misiniz?</size>";

            if (dill == 1)
                str = "Cancel Delivery!</color>" + "<size=24>\n\n" + "If you cancel the current delivery,\n"+ "you will be charged by \n" + cezaS + " fee.\n" +
                    "Are you sure to cancel?</size>";

            if (dill == 2)
                str = "Cancelar entrega!</color>" + "<size=24>\n\n" + "Se você cancelar a entrega atual,\n"  + "você será cobrado por uma taxa de\n" + cezaS + 
                    "\nVocê tem certeza de cancelar?</size>";

            if (dill == 3)
                str = "Отмена доставки!</color>" + "<size=24>\n\n" + "Если вы отмените текущую доставку,\n"  + "с вас будет взиматься плата в размере\n" + cezaS +
                    "\nВы уверены, что отмените?</size>";

            if (dill == 4)
                str = "Lieferung abbrechen!</color>" + "<size=24>\n\n" + "Wenn Sie die aktuelle Lieferung\n"  + "stornieren, wird eine Gebühr von\n" + cezaS + 
                    " berechnet\nMöchten Sie wirklich abbrechen?</size>";
            str = colS1 + str;
        }
        if (mn == 17)
        {
            // baslikSonu closes the size first and then the colour, matching the order col1 then <size=36>
            // added at the end of this block. The heading alone is large and coloured.
            string baslikSonu = "</size></color>\n";
            // The 3000 TL bonus is fixed text in each language, not read from a field.
            if (dill == 0)
                str = "Kolay Teslim"+ baslikSonu + "Dorseyi otomatik olarak\nteslim ederek ödemenizi alabilirsiniz.\n\n"+
                    "Ancak yeşille gösterilen bölgeye\nkendiniz park etmek isterseniz\n" +
                    "3 000 TL ekstra kazanç sağlayabilirsiniz.\n\nDorse otomatik olarak teslim edilsin mi?";
            
            if (dill == 1)
                str = "Quick Drop-off" + baslikSonu + "You can get paid by using\nautomatic unloading option.\n\n" +
                    "However, you can earn 3000 TL bonus,\nif you park the trailer into\ngreen region by yourself.\n\nUnload automatically?";

            if (dill == 2)
                str = "Entrega Fácil"+ baslikSonu  + "Você pode receber o pagamento usando\na opção de entrega automática.\n\n" + 
                    "No entanto, você pode ganhar um bônus de\n3000 TL, se você estacionar o trailer\n" +
                    "na região verde por si mesmo.\n\nSolta aqui?";

            if (dill == 3)
                str = "Простая доставка"+ baslikSonu + "Вы можете получить оплату с\nпомощью автоматической доставки.\n\n" +
                    "Тем не менее, вы можете заработать\nбонус в размере 3000 TL, если\n" +
                    "самостоятельно припаркуете трейлер.\n" +"в зеленом регионе.\n"+
                    "Оставь здесь?";

            if (dill == 4)
                str = "Einfache Lieferung" + baslikSonu + "Sie können mit der automatischen\nZustelloption bezahlt werden.\n\n"+
                    "Sie können jedoch 3000 TL Bonus\nverdienen, wenn Sie den Anhänger\n" +
                    "selbst in die grüne Region abstellen.\n\nLiefern hier?";
            
            
            // The prefix order matters: the colour opens before the size, so baslikSonu can close the size
            // before the colour.
            str = col1 + "<size=36>" + str;
        }
        if (mn == 18)
        {
            string baslikSonu = "</size></color>\n";
            if (dill == 0)
                str ="Kolay Teslim"+ baslikSonu + "Dorseyi kendiniz park etmek\n yerine bir sponsor videosu izleyerek\n" +
            "teslimatı kolayca yapabilirsiniz\n\nVideo izlemeyi istiyor musunuz?";
            if (dill == 1)
                str = "Easy Delivery" + baslikSonu + "Instead of parking yourself,\nyou can automatically deliver the cargo\n" +
                    "by watching a video ad.\n\nWatch video?";
            if (dill == 2)
                str = "Entrega Fácil" + baslikSonu + "Em vez de estacionamento,\nvocê pode entregar automaticamente a carga\n" +
                     "assistindo a um anúncio em vídeo.\n\nAssista vídeo?";
            if (dill == 3)
                str = "Простая доставка" + baslikSonu + "Вместо парковки,\nвы можете автоматически доставить груз\n" +
                    "просмотрев видеообъявление.\n\n"+ "видео смотрю?";
            if (dill == 4)
                str = "Einfache Lieferung" + baslikSonu + "Statt zu parken,\nSie können die Ladung automatisch ausliefern\n" +
                     "indem Sie eine Videoanzeige ansehen.\n\nSchau Video?";

            str = col1 + "<size=36>" + str;
        }
        if (mn == 19)
        {
            // Only the amount from sf(memori) is red, and the block adds no outer wrapping. memori
            // here holds the amount the text says the player still needs for this truck.
            if(dill==0)
                str = "Bu çekici için " +colS1+ sf(memori) + colS2 + "\neksiginiz var. Eksik olan parayı\n" +
                                  "Bir sponsor videosu izleyerek\n"+"tamamlayabilirsiniz.\n" +
                                  "Video izlemeyi istiyor musunuz?";
            if (dill == 1)
                str = "You need " + colS1 + sf(memori) + colS2 + "\nto buy this truck. You can earn\n" +
                                      "it by watching a video ad.\n" + "Watch?";
            if (dill == 2)
                str = "Você precisa de" + colS1 + sf(memori) + colS2 + "\npara comprar este caminhão. Você\n" +
                                      "pode ganhar assistindo a um\n" + "anúncio em vídeo.\n" +
                                      "Ver?";
            if (dill == 3)
                str = "вам нужно " + colS1 + sf(memori) + colS2 + "\nчтобы купить этот грузовик . Вы\n"+
                    " можете заработать это,\n"+"просмотрев видеообъявление.\n"+
                                      "Cмотреть?";
            if (dill == 4)
                str = "Sie benötigen " + colS1 + sf(memori) + colS2 + "\num diesen LKW zu kaufen. Sie\n" +
                                      "können es verdienen, indem\n" + "Sie eine Videoanzeige ansehen.\n" +
                                      "Sehen?";
        }
        if (mn == 20)
        {
            // The discount is 5% of arFiyati, truncated to an int before formatting. For example,
            // arFiyati 200000 gives 10000, shown as "10 000". arFiyati 123457 gives about 6172.85,
            // truncated to 6172 and shown as "6 172".
            string indirimS = "\n<color=#00ff00>"+((int)(arFiyati*0.05f)).ToString("## ###")+"</color>";
            // sf formats the full price, while the discount uses the "## ###" format inside indirimS.
            if (dill == 0)
                str = "Bu çekiciyi " + sf((arFiyati)) + "\nbedel ile alıyorsunuz.\n" + 
                                       "Bir sponsor videosu izleyerek" + indirimS + " Tl Fiyat indirimi alabilirsiniz.\n" +
                                       "Video izlemeyi istiyor musunuz?";
            if (dill == 1)
                str = "The price of the truck\nis " + sf((arFiyati)) + ". You can get" + indirimS + " TL discount by\n" +
                                       "watching a video ad.\n" + "Watch?";
            if (dill == 2)
                str = "O preço do caminhão\né de " + sf((arFiyati)) + ". Você pode\n" +
                                      "obter um desconto de" + indirimS + " TL assistindo\n" + "a um anúncio em vídeo.\n" +
                                      "Ver?";
            if (dill == 3)
                str = "Стоимость грузовика \nсоставляет " + sf((arFiyati)) + ". Вы\n" +
                                      "можете получить скидку" + indirimS + " TL просмотрев\n" + "видеообъявление.\n" +
                                     "WCмотреть?";
            if (dill == 4)
                str = "Der Preis des LKWs\nbeträgt " + sf((arFiyati)) + ". Sie können" + indirimS + " TL Rabatt erhalten, wenn\n" +
                                      "Sie eine Videoanzeige ansehen.\n" + "Sehen?";
        }
        if (mn == 21)
        {
            // string.Empty makes the expression a string concatenation from the start. The block
            // wraps the question in col1 and colS2.
            if (dill == 0)
                str = string.Empty + sf(arFiyati) + " karşılığında\nBu çekiciyi almayı\nOnaylıyor musunuz?";
            if (dill == 1)
                str = "Do you confirm to purchase\nthis truck for"+ sf(arFiyati) + "?";
            if (dill == 2)
                str = "Você confirma a compra\ndeste caminhão por" + sf(arFiyati) + "?";
            if (dill == 3)
                str = "Подтверждаете ли вы приобрести\n этот грузовик за" + sf(arFiyati) + "?";
            if (dill == 4)
                str = "Bestätigen Sie den Kauf\ndieses LKW für" + sf(arFiyati) + "?";
            str = col1 + str + colS2;
        }
        if (mn == 22)
        {
            // memori is concatenated with its default string form and no grouping format. Red is
            // applied inline to the heading and the amount, and the block adds no outer tag.
            if (dill == 0)
                str = colS1 + "Kırmızı Işıkta Geçtiniz!" + colS2 + "\nKazancınızdan " + colS1 +memori+ colS2 + " Tl\ntrafik cezası kesilecektir\n"+
                    "Bir sponsor videosu izleyerek\n" + "bu parayı geri kazanabilirsiniz.\n"+
                    "Video izlemeyi istiyor musunuz?";
            if (dill == 1)
                str = colS1 + "Red light violation!" + colS2 + "\nYou will pay " + colS1 + memori + colS2 + " Tl fee.\n" +
                    "You can recover this money\n" + "by watching a video ad.\n"+
                    "Do you want to watch?";
            if (dill == 2)
                str = colS1 + "Violação da luz vermelha!" + colS2 + "\nVocê vai pagar " + colS1 + memori + colS2 + " Tl.\n" +
                    "Você pode recuperar esse\ndinheiro assistindo a um\n"+
                    "anúncio em vídeo.\nVocê quer assistir?";
            if (dill == 3)
                str = colS1 + "Нарушение красного света!" + colS2 + "\nВы заплатите " + colS1 + memori + colS2 + " Tl.\n" +
                    "Вы можете вернуть эти деньги,\nросмотрев видеообъявление.\nТы хочешь посмотреть?";
            if (dill == 4)
                str = colS1 + "Rote Ampel überfahren!" + colS2 + "\nSie zahlen " + colS1 + memori + colS2 + " Tl\n" +
                    "Gebühr. Sie können dieses Geld\nzurückerhalten, indem Sie eine\n" + "Videoanzeige ansehen.\n" +
                    "Möchtest du zusehen?";
        }

        if (mn == 23)
        {
            // The format "### ###" allows six digits of grouping, so a memori of 12500 becomes "12
            // 500". The amount is wrapped in red and followed by " Tl".
            string clm = colS1 + memori.ToString("### ###")+colS2+" Tl";
            if (dill == 0)
                str ="Dorse Yükününden Vazgeç!"+colS2+"\nKazancınızdan " + clm + "\nkesinti yapılacaktır\n" +
                "Bir sponsor videosu izleyerek\nBu parayı geri kazanabilirsiniz.\n" +
                "Video izlemeyi istiyor musunuz?";
            if (dill == 1)
                str ="Cancel Delivery!" + colS2 +"\nYou will pay " +clm + "\nfee. You can recover this money\n" +
                    "by watching a video ad.\n"+"Do you want to watch?";
            if (dill == 2)
                str = "Cancelar entrega!" + colS2 + "\nVocê vai pagar " + clm + ".\n" +
                    "Você pode recuperar esse\ndinheiro assistindo a um\n" +
                    "anúncio em vídeo.\nVocê quer assistir?";
            if (dill == 3)
                str = "Отмена доставки!" + colS2 + "\nВы заплатите " + clm + ".\n" +
                    "Вы можете вернуть эти деньги,\nросмотрев видеообъявление.\nТы хочешь посмотреть?";
            if (dill == 4)
                str = "Lieferung abbrechen!" + colS2 + "\nSie zahlen " + clm + ".\n" +
                    "Sie können dieses Geld\nzurückerhalten, indem Sie eine\n" +"Videoanzeige ansehen.\n" +
                    "Möchtest du zusehen?";
            // Opens red for the heading, which each translated string closes with colS2.
            str = colS1 + str;
        }
        // Runs for every mn. When mn matches no block, str still holds the text left from the
        // previous call, and that text is passed on.
        sadeceMetinA(str);
    }
    /// <summary>
    /// Returns the shared str field after setting it through birlestir, so the call also overwrites
    /// str for later readers. birlestir always takes six label slots, and unused slots get
    /// string.Empty. For an mn outside 1–5, or a dill outside 0–4, str is returned unchanged.
    /// </summary>
    string birlesikMetin(int mn)
    {
        if (mn == 1)
        {
            // Five labels for a cargo summary: pickup place, destination, cargo, weight and
            // income.
            if(dill==0)
            str = birlestir("Alınan yer:", "Teslim yeri:", "Yük içeriği:", "Tonaj:", "Getiri para:", string.Empty);
            if (dill == 1)
                str = birlestir("From:", "To:", "Cargo:", "Weight:", "Income:", string.Empty);
            if (dill == 2)
                str = birlestir("Partida:", "Destinação:", "Carga:", "Peso:", "Pagamento:", string.Empty);
            if (dill == 3)
                str = birlestir("Oтправная точка:", "Место назначения:", "Груз:", "Вес:", "Доход:", string.Empty);
            if (dill == 4)
                str = birlestir("Ausgangspunkt:", "Bestimmungsort:", "Ladung:", "Gewicht:", "Einkommen:", string.Empty);
        }
        if (mn == 2)
        {
            // Three labels for a delivery result: location, damage deduction and net earning.
            if(dill==0)
            str = birlestir("Burası:", "Yük Hasar Kesintisi:", "Kazandığınız para:", string.Empty,string.Empty,string.Empty);
            if (dill == 1)
                str = birlestir("Location:", "Damage fee:", "Net earning:", string.Empty, string.Empty, string.Empty);
            if (dill == 2)
                str = birlestir("Localização:", "Dano:", "Resultado líquido:", string.Empty, string.Empty, string.Empty);
            if (dill == 3)
                str = birlestir("Место нахождения:", "Повреждение:", "Чистый доход:", string.Empty, string.Empty, string.Empty);
            if (dill == 4)
                str = birlestir("Standort:", "Beschädigung:", "Nettogewinn:", string.Empty, string.Empty, string.Empty);
        }
        if (mn == 3)
        {
            // Three labels for a fuel purchase: amount taken, fuel cost and service fee.
            if(dill==0)
            str = birlestir("Alınan yakıt:", "Yakıt bedeli:", "Hizmet bedeli", string.Empty, string.Empty, string.Empty);
            if (dill == 1)
                str = birlestir("Fuel taken:", "Fuel charge:", "Service fee", string.Empty, string.Empty, string.Empty);
            if (dill == 2)
                str = birlestir("Quantidade de combustível:", "Preço de combustível:", "Taxa de serviço", string.Empty, string.Empty, string.Empty);
            if (dill == 3)
                str = birlestir("Количество топлива:", "Цена топлива:", "Плата за обслуживание", string.Empty, string.Empty, string.Empty);
            if (dill == 4)
                str = birlestir("Kraftstoffmenge:", "Kraftstoffkosten:", "Servicegebühr", string.Empty, string.Empty, string.Empty);
        }
        if (mn == 4)
        {
            // Four labels for a truck trade: current cash, value of the current truck, new truck
            // and remaining cash.
            if(dill==0)
            str = birlestir("Mevcut paranız :", "Çekicinizin değeri :", "Alacağınız çekici :", "Kalan paranız :",string.Empty,string.Empty);
            if (dill == 1)
                str = birlestir("Current cash :", "Your Truck :", "New Truck :", "Remaining cash :", string.Empty, string.Empty);
            if (dill == 2)
                str = birlestir("Dinheiro atual :", "Seu caminhão :", "Caminhão novo :", "Dinheiro restante :", string.Empty, string.Empty);
            if (dill == 3)
                str = birlestir("Ваши деньги :", "Ваш грузовик :", "Новый грузовик :", "Оставшиеся деньги :", string.Empty, string.Empty);
            if (dill == 4)
                str = birlestir("Dein Geld :", "Dein LKW :", "Neuer LKW :", "Restliches Geld :", string.Empty, string.Empty);
        }
        if (mn == 5)
        {
            // Like message 2 with a parking bonus label inserted second. This moves the damage and
            // net-earning labels to slots three and four, so whatever fills the values must follow
            // that order.
            if(dill==0)
                str = birlestir("Burası:", "Park bonusu:", "Yük Hasar Kesintisi:", "Kazandığınız para:",string.Empty,string.Empty);
            if (dill == 1)
                str = birlestir("Location:", "Self-parking bonus:", "Damage fee:", "Net earning:", string.Empty, string.Empty);
            if (dill == 2)
                str = birlestir("Localização:", "Bónus de estacionamento:",  "Dano:", "Resultado líquido:", string.Empty, string.Empty);
            if (dill == 3)
                str = birlestir("Место нахождения:", "Бонус за парковку:", "Повреждение:", "Чистый доход:", string.Empty, string.Empty);
            if (dill == 4)
                str = birlestir("Standort:", "Parkbonus:", "Beschädigung:", "Nettogewinn:", string.Empty, string.Empty);
        }
        // This is the same field that mesajMetni writes.
        return str;
    }

    /// <summary>
    /// Uses a local strS instead of the shared str field, so calling it does not disturb text built
    /// by the other two methods. An sn outside 1–11, or a dill outside 0–4, leaves strS empty.
    /// </summary>
    string basliklar(int sn)
    {
        string strS = string.Empty;
        if(sn==1)
        {
            if (dill == 0)
                strS = "Yakıtınız bitmiştir";
            if (dill == 1)
                strS = "No fuel";
            if (dill == 2)
                strS = "Sem combustível";
            if (dill == 3)
                strS = "Нет топлива";
            if (dill == 4)
                strS = "Kein treibstoff";
        }
        if(sn==2)
        {
            if (dill == 0)
                strS = "Kalan yakıtınız:  ";
            if (dill == 1)
                strS = "Fuel left: ";
            if (dill == 2)
                strS = "Combustível restante: ";
            if (dill == 3)
                strS = "Топливо осталось: ";
            if (dill == 4)
                strS = "Kraftstoff übrig: ";
        }
        if(sn==3)
        {
            if (dill == 0)
                strS = "Ödeme yapıldı";
            if (dill == 1)
                strS = "Transaction completed";
            if (dill == 2)
                strS = "Transação concluída";
            if (dill == 3)
                strS = "Транзакция завершена";
            if (dill == 4)
                strS = "Transaktion abgeschlossen";
        }
        if (sn == 4)
        {
            if (dill == 0)
                strS = "Yükünüz iptal edildi";
            if (dill == 1)
                strS = "Delivery canceled";
            if (dill == 2)
                strS = "Entrega cancelada";
            if (dill == 3)
                strS = "Доставка отменена";
            if (dill == 4)
                strS = "Lieferung storniert";
        }
        // The same dash is returned for every language.
        if (sn == 5)
            strS = "-";
        if(sn==6)
        {
            if (dill == 0)
                strS = "Yük teslimi yaptınız!";
            if (dill == 1)
                strS = "Delivery completed!";
            if (dill == 2)
                strS = "Entrega concluída!";
            if (dill == 3)
                strS = "Доставка завершена!";
            if (dill == 4)
                strS = "Lieferung abgeschlossen!";
        }
        if (sn == 7)
        {
            if (dill == 0)
                strS = "Yeni bir yük aldınız";
            if (dill == 1)
                strS = "You have a new cargo";
            if (dill == 2)
                strS = "Novo reboque";
            if (dill == 3)
                strS = "У вас новый груз";
            if (dill == 4)
                strS = "Neue Ladung";
        }

        if (sn == 8)
        {
            // This heading is written in capitals in every language.
            if (dill == 0)
                strS = "ZORUNLU YAKIT ALIMI";
            if (dill == 1)
                strS = "AUTOMATIC REFUELING";
            if (dill == 2)
                strS = "REABASTECIMENTO AUTOMÁTICO";
            if (dill == 3)
                strS = "АВТОМАТИЧЕСКАЯ ЗАПРАВКА";
            if (dill == 4)
                strS = "AUTOMATISCHES AUFTANKEN";
        }

        if (sn == 9)
        {
            if (dill == 0)
                strS = "Yeni Çekici Al";
            if (dill == 1)
                strS = "Purchase New Truck";
            if (dill == 2)
                strS = "Compra de Novo Caminhão";
            if (dill == 3)
                strS = "Купить новый грузовик";
            if (dill == 4)
                strS = "Kaufen Sie einen neuen LKW";
        }

        if (sn == 10)
        {
            if (dill == 0)
                strS = "Paranız yeterli değil";
            if (dill == 1)
                strS = "Not enough money";
            if (dill == 2)
                strS = "Dinheiro insuficiente";
            if (dill == 3)
                strS = "Недостаточно средств";
            if (dill == 4)
                strS = "Nicht genug Geld";
        }
        if (sn == 11)
            strS = string.Empty;

        // Every heading, including the empty and dash cases, is wrapped in col1 and a closing
        // colour tag.
        return col1 + strS + "</color>";
    }
}
