/*
 * Runs the MVP helpers once each as a console demo: it creates, fills, reads and deletes a temp
 * file, fills a string list and prints its count and items, then encrypts three strings and prints
 * each cipher text beside its decryption.
 */
using System;
using System.Collections.Generic;
using System.IO;
using MVPlibrary;

namespace Example
{
    class Program
    {
        static void Main()
        {
            string path = Path.Combine(Path.GetTempPath(), "mvp-example.txt"); //файл
            MVP.FileCreate(path);
            // The text is written with File directly, between FileCreate and FileAllRead.
            File.WriteAllText(path, "привет из файла");
            Console.WriteLine("Файл: " + MVP.FileAllRead(path));
            MVP.FileDelete(path);

            List<string> list = new List<string>(); //список
            MVP.ListAdd(list, "первый");
            MVP.ListAdd(list, "второй");
            Console.WriteLine("В списке: " + MVP.ListCount(list));
            MVP.ListDisplays(list);

            string secret = MVP.Encrypt("Ёлка 2026!"); //шифры
            Console.WriteLine(secret + " -> " + MVP.Decrypt(secret));
            secret = MVP.EncryptProEng("hello world", "key");
            Console.WriteLine(secret + " -> " + MVP.DecryptProEng(secret, "key"));
            secret = MVP.EncryptProRus("привет мир", "ключ");
            Console.WriteLine(secret + " -> " + MVP.DecryptProRus(secret, "ключ"));
        }
    }
}
