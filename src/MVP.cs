using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Mail;
using System.Diagnostics;
using System.Text.RegularExpressions;
using System.Threading;

namespace MVPlibrary
{
    public class MVP
    {
        public static string SmtpHost = "smtp.mail.ru"; //адрес SMTP-сервера для отправки сообщений
        public static int SmtpPort = 25; //порт SMTP-сервера
        /// <summary>
        /// This is read once when the type initializes. It is null if the variable is unset, so
        /// setting it later in the process has no effect.
        /// </summary>
        public static string SmtpPassword = Environment.GetEnvironmentVariable("SMTP_PASSWORD"); //пароль почтового ящика из переменной окружения SMTP_PASSWORD
        public static void FileCreate(string path) //создание файла по указанному пути
        {
            // Close releases the handle so the file can be opened again right away. File.Create
            // empties a file that already exists.
            File.Create(path).Close();
        }
        public static void FileDelete(string path) //удаление файла по указанному пути
        {
            File.Delete(path);
        }
        public static string FileAllRead(string path) //прочитать весь файл целиком и вернуть текст
        {
            return File.ReadAllText(path);
        }
        public static int ListCount<T>(List<T> lists) //посчитать количество элементов в списке и вернуть число
        {
            return lists.Count;
        }
        public static void ListDisplays<T>(List<T> lists) //вывести все элементы списка на экран
        {
            foreach (T item in lists)
            {
                Console.WriteLine(item);
            }
        }
        public static void ArrayDisplays<T>(T[] arrays) //tам же массив
        {
            foreach (T item in arrays)
            {
                Console.WriteLine(item);
            }
        }
        public static void ListAdd(List<int> lists, int text) //добить текст в конец списка
        {
            lists.Add(text);
        }
        public static void ListAdd(List<string> lists, string text) //там же (перегрузка)
        {
            lists.Add(text);
        }
        public static void ListAdd(List<double> lists, double text) //там же (перегрузка)
        {
            lists.Add(text);
        }
        public static void ListAdd(List<char> lists, char text) //там же (перегрузка)
        {
            lists.Add(text);
        }
        public static void ListAdd(List<bool> lists, bool text) //там же (перегрузка)
        {
            lists.Add(text);
        }
        public static void ListAdd(List<ushort> lists, ushort text) //там же (перегрузка)
        {
            lists.Add(text);
        }
        public static void ListAdd(List<ulong> lists, ulong text) //там же (перегрузка)
        {
            lists.Add(text);
        }
        public static void ListAdd(List<byte> lists, byte text) //там же (перегрузка)
        {
            lists.Add(text);
        }
        public static void ListClear<T>(List<T> lists) //очистка всех элементов списка
        {
            lists.Clear();
        }
        public static int ArrayCount<T>(T[] arrays) //посчитать количество элементов в массиве и вернуть число
        {
            return arrays.Length;
        }
        /// <summary>
        /// The output differs on every call because Random is new each time and picks both the
        /// filler symbols and their positions.
        /// </summary>
        public static string Encrypt(string text) //простое шифрование текста
        {
            Random rnd = new Random(); //рандом
            char[] MasPol = new char[] { '@', '#', '$', '%', '^', '&', '*', '_', '+', '-' }; //массив рандом символов
            char[] CharText = text.ToCharArray(); //массив входного текста

            Array.Reverse(CharText); //перевертыш входного текста
            string FinalText = new string(CharText); //соединение перевёрнутого в простую строку
            // This inserts Length-1 filler symbols, so n characters become 2n-1. Text of length 0
            // or 1 gets no filler.
            for (int i = 1; i < CharText.Length; i++) //размешивание в строке рандом символов
            {
                int PositionRandom = rnd.Next(FinalText.Length);
                FinalText = FinalText.Insert(PositionRandom, Convert.ToString(MasPol[rnd.Next(MasPol.Length)]));
            }
            return FinalText; //вывод строки как результат функции
        }
        public static string Decrypt(string text) //простое дешифрование текста
        {
            char[] CharText = text.ToCharArray();
            Array.Reverse(CharText);
            string FinalText = new string(CharText);
            // Every filler symbol falls outside this set, so it is removed. Any original character
            // outside letters, digits, '(', ')', '!' and space is lost the same way.
            FinalText = Regex.Replace(FinalText, @"[^a-zA-Zа-яА-ЯёЁ0-9()! ]", string.Empty);
            return FinalText;
        }
        /// <summary>
        /// Only the 26 lowercase letters and space are shifted. Anything else, including capitals,
        /// is copied unchanged and does not use up a key character.
        /// </summary>
        public static string EncryptProEng(string text, string key) //простое шифрование текста с ключом по английскому алфавиту
        {
            int i = 0; //для ключа
            int a, g, alts, keyn; //алфавит, цикл по буквам, маркер не найденного символа
            char[] CharText = text.ToCharArray(); //массив входного текста
            char[] KeyArray = key.ToCharArray(); //массив ключа
            char[] AlphArray = new char[] {'a','b','c','d','e','f','g','h','i','j','k','l','m','n','o','p','q','r','s','t','u','v','w','x','y','z',' '}; //массив алфавита
            // The search loop ends with g == 27 only when the character is not in the alphabet.
            // That value marks it to be skipped.
            for (int n = 0; n < CharText.Length; n++) { for (g = 0; g < AlphArray.Length; g++) { if (CharText[n] == AlphArray[g]) { break; } } if (g != 27){ //перебираем входной текст, перебираем английский алфавит, если текст и алфавит совпали - выкидываемсь из цикла (если не найден - то номер 27 в алфавите)
            // The key index moves only on alphabet characters and wraps to 0 at the end of the
            // key. With an empty key, KeyArray[0] throws IndexOutOfRangeException on the first
            // alphabet character.
            a = g; if (i > KeyArray.Length - 1) { i = 0; } for (keyn = 0; keyn < AlphArray.Length; keyn++) { if (KeyArray[i] == AlphArray[keyn]) { break; } } i++; if (keyn != 27){ //проверяем ключ, выкидываемся из цикла ключа (если не найден - тоже маркер невзял)
            // A key character outside the alphabet gives a shift of 0. The largest sum is
            // 26+26=52, so one subtraction of 27 is enough. For example, 'z'(25) with key 'c'(2)
            // gives 27-27=0, which is 'a'.
            alts = a + keyn; } else { alts = a; } if (alts > 26) { alts -= 27; } CharText[n] = AlphArray[alts]; } }
            return new string(CharText);
        }
        public static string DecryptProEng(string text, string key) //простое дешифрование текста с ключом по английскому алфавиту
        {
            int i = 0; //для ключа
            int a, g, alts, keyn; //алфавит, цикл по буквам, маркер не найденного символа
            char[] CharText = text.ToCharArray(); //массив входного текста
            char[] KeyArray = key.ToCharArray(); //массив ключа
            char[] AlphArray = new char[] { 'a', 'b', 'c', 'd', 'e', 'f', 'g', 'h', 'i', 'j', 'k', 'l', 'm', 'n', 'o', 'p', 'q', 'r', 's', 't', 'u', 'v', 'w', 'x', 'y', 'z', ' ' }; //массив алфавита
            for (int n = 0; n < CharText.Length; n++) { for (g = 0; g < AlphArray.Length; g++) { if (CharText[n] == AlphArray[g]) { break; } } if (g != 27) { //перебираем входной текст, перебираем английский алфавит, если текст и алфавит совпали - выкидываемсь из цикла (если не найден - то номер 27 в алфавите)
            a = g; if (i > KeyArray.Length - 1) { i = 0; } for (keyn = 0; keyn < AlphArray.Length; keyn++) { if (KeyArray[i] == AlphArray[keyn]) { break; } } i++; if (keyn != 27) { //проверяем ключ, выкидываемся из цикла ключа (если не найден - тоже маркер невзял)
            // Adding 27 keeps the value from going negative. For example, 'a'(0) with key 'c'(2)
            // gives 0-2+27=25, 'z', and the result stays in the range 1..53 before the wrap.
            alts = a - keyn + AlphArray.Length; } else { alts = a; } if (alts > 26) { alts -= 27; } CharText[n] = AlphArray[alts]; } }
            return new string(CharText);
        }
        /// <summary>
        /// The same scheme as EncryptProEng over 33 lowercase letters plus space. Index 34 means
        /// not found, and any sum above 33 wraps by 34.
        /// </summary>
        public static string EncryptProRus(string text, string key) //простое шифрование текста с ключом по русскому алфавиту без заглавных букв, специальных символов и цифр
        {
            int i = 0; //для ключа
            int a, g, alts, keyn; //алфавит, цикл по буквам, маркер не найденного символа
            char[] CharText = text.ToCharArray(); //массив входного текста
            char[] KeyArray = key.ToCharArray(); //массив ключа
            char[] AlphArray = new char[] { 'а', 'б', 'в', 'г', 'д', 'е', 'ё', 'ж', 'з', 'и', 'й', 'к', 'л', 'м', 'н', 'о', 'п', 'р', 'с', 'т', 'у', 'ф', 'х', 'ц', 'ч', 'ш', 'щ', 'ъ', 'ы', 'ь', 'э', 'ю', 'я', ' ' }; //массив алфавита
            for (int n = 0; n < CharText.Length; n++) { for (g = 0; g < AlphArray.Length; g++) { if (CharText[n] == AlphArray[g]) { break; } } if (g != 34) { //перебираем входной текст, перебираем русский алфавит, если текст и алфавит совпали - выкидываемсь из цикла (если не найден - то номер 34 в алфавите)
            a = g; if (i > KeyArray.Length - 1) { i = 0; } for (keyn = 0; keyn < AlphArray.Length; keyn++) { if (KeyArray[i] == AlphArray[keyn]) { break; } } i++; if (keyn != 34) { //проверяем ключ, выкидываемся из цикла ключа (если не найден - тоже маркер невзял)
            alts = a + keyn; } else { alts = a; } if (alts > 33) { alts -= 34; } CharText[n] = AlphArray[alts]; } }
            return new string(CharText);
        }
        public static string DecryptProRus(string text, string key) //простое дешифрование текста с ключом по русскому алфавиту без заглавных букв, специальных символов и цифр
        {
            int i = 0; //для ключа
            int a, g, alts, keyn; //алфавит, цикл по буквам, маркер не найденного символа
            char[] CharText = text.ToCharArray(); //массив входного текста
            char[] KeyArray = key.ToCharArray(); //массив ключа
            char[] AlphArray = new char[] { 'а', 'б', 'в', 'г', 'д', 'е', 'ё', 'ж', 'з', 'и', 'й', 'к', 'л', 'м', 'н', 'о', 'п', 'р', 'с', 'т', 'у', 'ф', 'х', 'ц', 'ч', 'ш', 'щ', 'ъ', 'ы', 'ь', 'э', 'ю', 'я', ' ' }; //массив алфавита
            for (int n = 0; n < CharText.Length; n++) { for (g = 0; g < AlphArray.Length; g++) { if (CharText[n] == AlphArray[g]) { break; } } if (g != 34) { //перебираем входной текст, перебираем русский алфавит, если текст и алфавит совпали - выкидываемсь из цикла (если не найден - то номер 34 в алфавите)
            a = g; if (i > KeyArray.Length - 1) { i = 0; } for (keyn = 0; keyn < AlphArray.Length; keyn++) { if (KeyArray[i] == AlphArray[keyn]) { break; } } i++; if (keyn != 34) { //проверяем ключ, выкидываемся из цикла ключа (если не найден - тоже маркер невзял)
            alts = a - keyn + AlphArray.Length; } else { alts = a; } if (alts > 33) { alts -= 34; } CharText[n] = AlphArray[alts]; } }
            return new string(CharText);
        }
        public static void MailMessage(string nameFrom, string nameTo, string mailAddress, string subject, string body) //функция отправки сообщения
        {
            MailAddress From = new MailAddress("sender@mail.example", nameFrom);
            MailAddress To = new MailAddress(mailAddress, nameTo);

            MailMessage message = new MailMessage(From, To);
            message.Subject = subject;
            message.Body = body;
            message.IsBodyHtml = false;

            SmtpClient smtp = new SmtpClient(SmtpHost, SmtpPort);
            // The login account is the same fixed address used as the sender in From.
            smtp.Credentials = new System.Net.NetworkCredential("sender@mail.example", SmtpPassword);
            // With SmtpClient, EnableSsl upgrades the connection with STARTTLS, so the server on
            // SmtpPort has to offer it.
            smtp.EnableSsl = true;
            using (message) //сообщение и клиент освобождаются и при ошибке
            using (smtp)
            {
                smtp.Send(message);
            }
        }
        public static void MailMessage(string nameFrom, string nameTo, string mailAddress, string subject, string body, string path) //функция отправки сообщения с вложением
        {
            MailAddress From = new MailAddress("sender@mail.example", nameFrom);
            MailAddress To = new MailAddress(mailAddress, nameTo);

            MailMessage message = new MailMessage(From, To);
            message.Subject = subject;
            message.Body = body;
            // Attachment opens the file at path right away, so a missing file throws here, before
            // anything is sent.
            message.Attachments.Add(new Attachment(path));
            message.IsBodyHtml = false;

            SmtpClient smtp = new SmtpClient(SmtpHost, SmtpPort);
            smtp.Credentials = new System.Net.NetworkCredential("sender@mail.example", SmtpPassword);
            smtp.EnableSsl = true;
            using (message) //сообщение, вложение (Mono не закрывает его вместе с сообщением) и клиент освобождаются и при ошибке
            using (message.Attachments)
            using (smtp)
            {
                smtp.Send(message);
            }
        }
        /// <summary>
        /// Hours and minutes are moved down into seconds one unit per pass. Both must be
        /// non-negative for the countdown to reach zero. For example, (1,2,3) gives 62 minutes,
        /// then 3723 seconds, so 3723000 ms.
        /// </summary>
        internal static int ClockHand(int hoursP, int minutesP, int secondsP) //функция перевода часов/минут/секунд в миллисекунды
        {
            while (true)
            {
                if (hoursP != 0) //если ненулевые часы
                {
                    hoursP -= 1; //отнимаем 1
                    minutesP += 60; //добавляем 60
                }
                else //если часы нулевые, переходим к минутам
                {
                    if (minutesP != 0) //если ненулевые минуты
                    {
                        minutesP -= 1;
                        secondsP += 60;
                    }
                    else //все три состояния нулевые, возвращаем миллисекунды
                    {
                        // Totals above 2147483 seconds overflow int in this multiplication.
                        return secondsP * 1000;
                    }
                }
            }
        }
        public static void Wait(int hour, int minute, int second) //функция ожидания чего либо в течении времени (часы, минуты, секунды)
        {
            int time = ClockHand(hour, minute, second);
            Thread.Sleep(time);
        }
        public static void StartProcess(string pathORsite) //функция запуска файла ИЛИ запуска сайта в браузере по умолчанию
        {
            // The string goes straight to Process.Start, so whether a site address opens in a
            // browser depends on the runtime's shell-execute default.
            Process.Start(pathORsite);
        }
    }
}
