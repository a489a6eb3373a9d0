/*
 * Chooses localized tutorial and message texts for the menu and hands each one to sadeceMetinA for
 * display. Both methods read two shared fields: tnt as the page number and dill as the language
 * index, where 0 is Turkish, 1 English, 2 Portuguese, 3 Russian and 4 German. Each method writes
 * its result into the shared str field before passing it on, so callers must set tnt and dill
 * first. Headings are wrapped in Unity rich-text color and size tags so they stand out from the
 * body text that follows.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
public partial class MenuYonet : MonoBehaviour
{
    /// <summary>
    /// Builds one page of a six-page team message, with pages 1 to 6 chosen by tnt, in the language
    /// given by dill. Every text is a heading, then crlf, then the body, and the method adds the
    /// opening tags at the end, so each branch writes only the closing half. When tnt is outside 1
    /// to 6 or dill outside 0 to 4, no branch runs and str keeps its earlier value, with the
    /// opening tags prepended once more.
    /// </summary>
    void lanroFenMetinler()
    {
        // Closes the size and color tags that are opened later and adds a blank line. Only the
        // heading is green and large, and the body appears in the default style one empty line
        // below.
        string crlf = "</size></color>\n\n";
        // The tnt blocks are separate if statements rather than an else-if chain, but tnt can
        // equal only one tested value, so at most one block assigns str.
        if (tnt == 1)
        {
            if (dill == 0)
            {
                // Each language branch pairs a translated heading with a translated body. Most
                // bodies carry their own \n breaks to set line lengths, while some translations
                // are single long lines with no breaks.
                str =  "lanroFen'un Mesajı"+crlf+"Değerli arkadaşlar,\nÖncelikle uygulamaya gösterilen\nilgiden dolayı hepinize\nteşekkür etmek istiyoruz.";   
            }
            else if (dill == 1)
            {
                str =  "A message from lanroFen"+crlf+"Dear friends,\nFirst of all, we would like\nto thank everyone for the\nhuge interest in the game.";               
            }
            else if(dill == 2)
            {
                str = "Uma mensagem do lanroFen"+crlf+"Caros amigos,\nAntes de mais nada, gostaríamos de\nagradecer a todos pelo enorme\ninteresse no jogo.";
            }
            else if(dill == 3)
            {
                str = "Cообщение от lanroFen"+crlf+"Дорогие друзья,\nПрежде всего, мы хотели бы поблагодарить\nвсех за огромный интерес к игре.";
            }
            else if(dill == 4)
            {
                str = "Eine nachricht von lanroFen"+crlf+"Liebe Freunde,\nzuerst möchten wir uns\nbei allen für das große Interesse\nan dem Spiel bedanken";
            }

        }
        if (tnt == 2)
        {
            if(dill == 0)
            {
                str = "lanroFen'un Mesajı"+crlf+"Destekleyici yorum, öneri ve eleştirilerinizden\naldığımız motivasyonla, eksiklerimizi bir bir\ntamamlıyor, oyunu çok daha iyi bir seviyeye\ngetirmek için aralıksız çalışıyoruz.";
            }
            else if(dill == 1)
            {
                str = "A message from lanroFen"+crlf+"Your supportive comments,\nfeedbacks and ideas motivate us to\nwork harder for developing\na high-quality game.";
            }
            else if(dill == 2)
            {
                str = "Uma mensagem do lanroFen"+crlf+"Seus comentários de apoio e idéias nos motivam a trabalhar mais para desenvolver um jogo de alta qualidade.";

            }
            else if(dill == 3)
            {
                str = "Cообщение от lanroFen"+crlf+"Ваши поддерживающие комментарии, отзывы и идеи побуждают нас больше работать над созданием высококачественной игры.";
            }
            else if(dill == 4)
            {
                str = "Eine nachricht von lanroFen"+crlf+"Ihre unterstützenden Kommentare, Rückmeldungen und ıdeen motivieren uns, härter an der Entwicklung eines qualitativ hochwertigen Spiels zu arbeiten";
            }
        }
        if(tnt == 3)
        {
            if(dill == 0)
            {
                str = "lanroFen'un Mesajı"+crlf+"Gelen tüm e-mail ve yorumlara cevap\nveremesek de hepsini özenle okuduğumuzu\nve uygulamayı bir bakıma sizlerle beraber\ngeliştirdiğimizi ifade etmek isteriz.";
            }
           else if(dill == 1)
           {
              str = "A message from lanroFen"+crlf+"Although we may not answer\nall the reviews and e-mails,\nwe would like to tell that we carefully read\nall of them and that your ideas\ncontribute to the game a lot.";
           }
           else if(dill == 2)
           {
               str = "Uma mensagem do lanroFen"+crlf+"Embora não possamos responder\na todas as revisões e e-mails,\ngostaríamos de dizer que lemos\natentamente todos eles. Suas idéias\ncontribuem muito para o jogo.";
           }
           else if(dill == 3)
           {
               str = "Cообщение от lanroFen"+crlf+"Хотя мы можем не отвечать на\nвсе отзывы и электронные письма,\nмы хотели бы сказать, что мы внимательно\nпрочитали все из них. Ваши идеи вносят\nбольшой вклад в игру.";
           }
           else if(dill == 4)
           {
               str = "Eine nachricht von lanroFen"+crlf+"Obwohl wir möglicherweise nicht alle Bewertungen und E-Mails beantworten, möchten wir Ihnen mitteilen, dass wir sie sorgfältig lesen. Ihre Ideen tragen viel zum Spiel bei.";
           }
        }
        if (tnt == 4)
        {
            if(dill == 0)
            {
                str = "lanroFen'un Mesajı"+crlf+"Oyundan beklentilerin farkındayız ve\nbu iyileştirmeleri tamamlayana dek\ngüncellemelere devam edeceğiz.";
            }
            else if(dill == 1)
            {
              str = "A message from lanroFen"+crlf+"We are aware of the expected improvements\nand we will continue to update the game\nuntil completing all of them.";      
            }
            else if(dill == 2)
            {
                str = "Uma mensagem do lanroFen"+crlf+"Estamos cientes das melhorias esperadas e continuaremos a atualizar o jogo até completar todos eles.";
            }
            else if(dill == 3)
            {
                str = "Cообщение от lanroFen"+crlf+"Мы знаем об ожидаемых улучшениях и будем продолжать обновлять игру до тех пор, пока не завершим все из них."; 
            }
            else if(dill == 4)
            {
                str = "Eine nachricht von lanroFen"+crlf+"Wir sind uns der erwarteten Verbesserungen bewusst und werden das Spiel weiter aktualisieren, bis alle abgeschlossen sind.";
            }
        }
        if (tnt == 5)
        {
            if(dill == 0)
            {
                // Unlike the other branches, this one writes the closing tags inline with a single
                // \n instead of crlf, so the Turkish body on page 5 starts directly under the
                // heading with no blank line.
                str = "lanroFen'un Mesajı</size></color>\nBu kapsamda,\nöncelikli olarak şehir merkezleri,\nköprüler, tüneller ve farklı yol tipleri\noyuna eklenecektir. Bunların yanı sıra\ngrafiklerin iyileştirilmesi, hava koşulları,\ndağlar, denizler ve yeni araç modelleri\niçin çalışmalarımız sürmektedir.";
            }
            else if(dill == 1)
            {
                str = "A message from lanroFen"+crlf+"In future updates, we are going to include\ncity centers, bridges, tunnels\nand different road types.\nIn addition, we are working on\ndifferent weather conditions,\nvarious terrain types and new trucks.";
            }
            else if(dill == 2)
            {
                str = "Uma mensagem do lanroFen"+crlf+"Em futuras atualizações, vamos incluir centros urbanos, pontes, túneis e diferentes tipos de estradas. Além disso, estamos trabalhando em diferentes condições climáticas, vários tipos de terreno e novos caminhões.";
            }
            else if(dill == 3)
            {
                str = "Cообщение от lanroFen"+crlf+"В будущих обновлениях мы собираемся включить городские центры, мосты, туннели и различные типы дорог. Кроме того, мы работаем над различными погодными условиями, различными типами местности и новыми грузовиками.";
            }
            else if(dill == 4)
            {
                str = "Eine nachricht von lanroFen"+crlf+"In zukünftigen Updates, wir werden Stadtzentren, Brücken, Tunnel und verschiedene Straßentypen hinzufügen. Darüber hinaus arbeiten wir an unterschiedlichen Wetterbedingungen, verschiedenen Geländearten und neuen Lastwagen.";
            }
        }
        if(tnt == 6)
        {
            if(dill == 0)
            {
                str = "lanroFen'un Mesajı"+crlf+"Oyunun gelişim aşamasında bize\nvermekte olduğunuz destek ve \niletmekte olduğunuz yapıcı yorumlar için\ntekrar teşekkür ederiz.";
            }
            else if(dill == 1)
            {
                str = "A message from lanroFen"+crlf+"Thank you again for your support in the development stages of the game\nand great motivation you provided by your supportive comments.";
            }
            else if(dill == 2)
            {
                str = "Uma mensagem do lanroFen"+crlf+"Obrigado novamente por seu apoio nos estágios de desenvolvimento do jogo e grande motivação que você forneceu com seus comentários de apoio.";
            }
            else if(dill == 3)
            {
                str = "Cообщение от lanroFen"+crlf+"Еще раз спасибо за вашу поддержку на этапах разработки игры и отличную мотивацию, которую вы предоставили своими поддерживающими комментариями.";
            }
            else if(dill == 4)
            {
                str = "Eine nachricht von lanroFen"+crlf+"Nochmals vielen Dank für Ihre Unterstützung in den Entwicklungsstufen des Spiels und für die Motivation, die Sie durch Ihre unterstützenden Kommentare zur Verfügung gestellt haben.";
            }
        }
        // Added after the branches so every page shares one opening. For tnt 2 and dill 1, the
        // final string is the opening tags, the English heading, the closing tags, two newlines
        // and then the body. The result is a green size-34 heading above a plain body.
        str ="<color=#00ff00><size=34>"+str;
        // Display is delegated to sadeceMetinA, which receives the same value that is left in str.
        sadeceMetinA(str);
    }
    /// <summary>
    /// Builds one page of a seven-page welcome tutorial, with pages 1 to 7 chosen by tnt, in the
    /// language given by dill. Only page 1 has a styled heading; pages 2 to 7 are body text alone.
    /// As in lanroFenMetinler, an unmatched tnt or dill leaves str unchanged. Here nothing is
    /// prepended, so the earlier text is shown again exactly as it was.
    /// </summary>
    void tanitimMetni()
    {
        if (tnt == 1)
        {
            // TruckBr and TruckTr hold the titles for the non-Turkish and Turkish texts. They
            // start empty and are set in both branches below.
            string TruckBr = String.Empty;
            string TruckTr = String.Empty;
            // Both branches assign the same two titles, so the heading does not depend on what
            // oyunIsmi holds.
            if (oyunIsmi == 0)
            {
                TruckBr = "Cargo Simulator 2019: Turkey";
                TruckTr = "Cargo Simulator 2019: Türkiye";
            }
            else
            {
                TruckBr = "Cargo Simulator 2019: Turkey";
                TruckTr = "Cargo Simulator 2019: Türkiye";
            }
            // Unlike the team message, this closes the tags with a single newline, so the welcome
            // body follows the title with no blank line between them.
            string crlf = "</size></color>\n";
            // The title and greeting are joined first, and the opening tags are added after this
            // chain so that all five languages share them.
            if (dill == 0)
            {
                // Only dill 0 uses TruckTr; every other language shows TruckBr.
                str = TruckTr+crlf+ "H o ş  g e l d i n i z !\nTürkiye yollarında taşımacılık\nkeyfini yaşamak için\nhazır olun...";
            }
            else if(dill == 1)
            {
                str =  TruckBr+crlf+"W e l c o m e !\nGet ready for the\ntruck driving experience\non Turkish roads!";
            }
            else if(dill == 2)
            {
                str =  TruckBr+crlf+"Bem vinda!\n Prepare-se para a experiência\nde condução em estradas turcas!";
            }
            else if(dill == 3)
            {
                str = TruckBr+crlf+" Добро пожаловать!\n Будьте готовы к опыту вождения\nгрузовика на турецких дорогах!";
            }
            else if(dill == 4)
            {
                str = TruckBr+crlf+"Herzlich willkommen!\n Machen Sie sich bereit für das LKW-Fahrerlebnis auf Türkischen Straßen! ";
            }
            // The opening tags are added inside the tnt 1 block only, so pages 2 to 7 are shown
            // without a colored heading.
            str = "<color=#00ff00><size=34>"+str;
        }
        // From this page on, each text is a plain body. The \n breaks decide where lines end, and
        // some translations are written as one unbroken line.
        if (tnt == 2)
        {
            if(dill == 0)
            {
                str = "Bir şehirden aldığınız yükü\nteslimatın yapılacağı şehre götürerek\ngörevinizi tamamlayın.";
            }
            else if(dill == 1)
            {
                str = "Complete your missions\nby delivering the cargo\nto target destinations.";
            }
            else if(dill == 2)
            {
                str = "Complete suas missões entregando\na carga aos destinos-alvo.";
            }
            else if(dill == 3)
            {
                str = "Завершите свои миссии, доставив\nгруз по целевые направления";
            }
            else if(dill == 4)
            {
                str = "Schließen Sie Ihre Missionen ab,\nindem Sie die Fracht \nzu den Zielorten bringen.";
            }
        }
        if (tnt == 3)
        {
            if(dill == 0)
            {
                str = "Bu işin karşılığında\nbir kazanca sahip olacaksınız.\n\nKazanç miktarı yükün tonajına ve\ntaşıma mesafesine bağlıdır.";
            }
            else if(dill == 1)
            {
                str = "You will be paid\nfor each delivery you complete.\n\nYour income depends on the\ncargo weight and transportation distance.";
            }
            else if(dill == 2)
            {
                str = "Você será pago por cada entrega\nque concluir. Sua renda depende\ndo peso da carga e da\ndistância de transporte.";
            }
            else if(dill == 3)
            {
                str = "Вам будут платить за каждую доставку.\nВаш доход зависит от веса груза\nи расстояния перевозки.";
            }
            else if(dill == 4)
            {
                str = "Sie werden für jede abgeschlossene\nLieferung bezahlt. Ihr Einkommen\nhängt vom Ladungsgewicht\nund der Transportentfernung ab.";
            }
        }
        if (tnt == 4)
        {
            if(dill == 0)
            {
                str = "Seyir sırasında yol kenarında\nTır galerileri göreceksiniz.\n\nBu galerileri gezerek beğendiğiniz\nçekiciyi satın alabilirsiniz.";
            }
            else if(dill == 1)
            {
                str = "You will see truck\nshowrooms at different locations\nwhere you can stop by\nand purchase new trucks.";
            }
            else if(dill == 2)
            {
                 str = "Você vai ver showrooms de caminhões em diferentes locais onde você pode parar e comprar novos caminhões.";
            }
            else if(dill == 3)
            {
                str = "Вы увидите автосалоны в разных местах,\nгде вы можете зайти и\nкупить новые грузовики."; 
            }
            else if(dill == 4)
            {
                str = "An verschiedenen Orten sehen Sie LKW-Showrooms, in denen\nSie vorbeikommen und\nneue LKWs kaufen können.";
            }
        }
        if(tnt == 5)
        {
            if (dill == 0)
            {
                str = "Yükünüz varsa, kavşaklarda\nnavigasyon oku sizi yönlendirecektir.\n\nAncak siz dilediginiz yolu seçebilir,\nrotanızı navigasyon ekranı ve\nana haritaya bakarak da bulabilirsiniz.";
            }
            else if(dill == 1)
            {
                str = "You will be navigated by blue\narrows at the intersection points.\n\nHowever, you can still prefer\ndifferent roads and make your own route by\nlooking at the map and navigation screen.";
            }
            else if(dill == 2)
            {
                str = "Você será navegado por setas azuis\nnos pontos de interseção. No entanto,\nvocê ainda pode preferir estradas diferentes\ne criar sua própria rota observando o mapa\ne a tela de navegação.";
            }
            else if(dill == 3)
            {
                str = "Вы будете направлены синими стрелками\nв точках пересечения. Тем не\nменее, вы по-прежнему можете\nпредпочитать разные дороги и\nпроложить собственный маршрут,\nвзглянув на карту и экран навигации.";
            }
            else if(dill == 4)
            {
                str = "Sie werden durch blaue Pfeile an den Kreuzungspunkten navigiert. Sie können\njedoch auch andere Straßen\nbevorzugen und Ihre eigene Route erstellen,\nindem Sie auf die Karte und\nden Navigationsbildschirm schauen.";
            }
        }
        if (tnt == 6)
        {
            if(dill == 0)
            {
                str = "Türkiye genelinde\nyol inşa çalışmaları\ntüm hızıyla devam etmektedir.\nEksik bulunan yollar tamamlanacaktır.";
            }
            else if(dill == 1)
            {
                str = "We are continuously\nbuilding new roads and cities\nacross the country.";
            }
            else if(dill == 2)
            {
                str = "Estamos continuamente construindo novas estradas e cidades em todo o país.";
            }
            else if(dill == 3)
            {
                str = "Мы постоянно строим новые дороги\nи города по всей стране.";
            }
            else if(dill == 4)
            {
                str = "Wir bauen ständig neue Straßen\nund Städte im ganzen Land.";
            }
        }
        if (tnt == 7)
        {
            if(dill == 0)
            {
                // The two leading newlines push the Turkish and English closing lines down the
                // text box. The other three languages have no leading newlines, so their text sits
                // higher.
                str = "\n\nYolunuz açık\n kazancınız bol olsun...";
            }
            else if(dill == 1)
            {
                str = "\n\nBuckle up and\n have fun!";
            }
            else if(dill == 2)
            {
                str = "Divirta-se!";
            }
            else if(dill == 3)
            {
                str = "Желаем вам веселой игры!";
            }
            else if(dill == 4)
            {
                str = "Habe Spaß!";
            }
        }
        // Called for every tnt and dill, including values that no branch matched, in which case
        // the previous content of str is passed on.
        sadeceMetinA(str);
    }
}
