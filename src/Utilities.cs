/*
 * Stores and restores the application State as DES-encrypted XML, manages icon images, plays event
 * sounds, builds and sends SMS commands and imports a plant description from a text file, all
 * through static members. Built-in icons come from resources for ids below
 * Constants.CUSTOM_IMAGES_INDEX and are cached in the wrappers table. Imported icons are PNG files
 * in the pics folder named by their index, numbered through State.FileImageWrapperCounter. Each
 * icon is paired with a greyscale rollover copy made by toGreyScale. The shared DES provider gets
 * its Key and IV set before every encrypt or decrypt, and the XmlSerializer for State is created
 * once on first use.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Microsoft.WindowsCE.Forms;
using CRS290NET.Properties;
using System.Xml.Serialization;
using System.IO;
using System.Drawing;
using System.Security.Cryptography;
using CRS290NET.gui;
using CRS290NET.gui.controller;

namespace CRS290NET
{
    /// <summary>
    /// Classe di utilitˆ per la gestione dei file in particolare dello stato
    /// </summary>
    public class Utilities
    {
        /// <summary>
        /// Only the Length of these two arrays is read: it fixes at three the number of
        /// semicolon-terminated fields that importComunicator and importDevice cut from a line.
        /// </summary>
        private static readonly int[] COMUNICATOR_FIELDS = { COMUNICATOR_NAME, COMUNICATOR_TYPE, COMUNICATOR_LANGUAGE };
        private static readonly int[] DEVICE_FIELDS = { DEVICE_NAME, DEVICE_CODE, DEVICE_AREA };
        /// <summary>
        /// Field separator for import lines despite the name; every field, the last one included,
        /// must be followed by it.
        /// </summary>
        private static readonly string COMMA = ";";

        /// <summary>
        /// Positions in a communicator line "name;type;language;", where type and language are
        /// parsed as short and cast to their enums.
        /// </summary>
        private const int COMUNICATOR_NAME = 0;
        private const int COMUNICATOR_TYPE = 1;
        private const int COMUNICATOR_LANGUAGE = 2;

        /// <summary>
        /// Positions in a device line "name;code;area;", where area is parsed as short and cast to
        /// DeviceAreas.
        /// </summary>
        private const int DEVICE_NAME = 0;
        private const int DEVICE_CODE = 1;
        private const int DEVICE_AREA = 2;

        /// <summary>
        /// Shared by checkFile, writeFile and readFromFile; each call sets Key and IV from the same
        /// ASCII bytes of SECRET, so a file written by writeFile can be read back by the other two.
        /// </summary>
        private static DESCryptoServiceProvider key = new DESCryptoServiceProvider();
        private const string SECRET = "CHANGEME";

        /// <summary>
        /// Built lazily by getSerializer and reused for every read and write.
        /// </summary>
        private static XmlSerializer serializer = null;

        /// <summary>
        /// Relative names; the backup copy is written and restored only by copyToBackup and
        /// copyFromBackup.
        /// </summary>
        public const string SERIALIZATION_FILE = "state.xml";
        public const string SERIALIZATION_FILE_BKP = "state.xml_bkp";
        /// <summary>
        /// Each imported image is stored here as a PNG with its decimal index as the file name and
        /// no extension, for example "/pics/105".
        /// </summary>
        public const string IMPORTED_PICS_FOLDER = "/pics";

        /// <summary>
        /// Cache of built-in ImageWrappers keyed by the boxed short id, created on the first cached
        /// lookup; imported images never go into it.
        /// </summary>
        private static System.Collections.Hashtable wrappers = null;


        /// <summary>
        /// Ritorna l'oggetto che gestisce la serializzazione dell'oggetto state
        /// </summary>
        /// <returns></returns>
        private static XmlSerializer getSerializer()
        {
            if (serializer == null)
            {
                serializer = new XmlSerializer(typeof(State));
            }
            return serializer;
        }
        /// <summary>
        /// Verifica disponibilitˆ cartella immagini
        /// </summary>
        /// <returns></returns>
        private static bool checkPicsFolder()
        {
            // Returns true when the folder already exists or could be created; any IO exception
            // yields false instead of propagating.
            bool result = false;
            try
            {
                if (!Directory.Exists(IMPORTED_PICS_FOLDER))
                {
                    Directory.CreateDirectory(IMPORTED_PICS_FOLDER);
                }
                result = true;
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Verifica disponibilitˆ file immagine personalizzata
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        private static bool checkPicFile(short i)
        {
            bool result = false;
            try
            {
                // If the folder is unavailable nothing is looked up, so the file is also reported
                // as absent.
                if (checkPicsFolder())
                {
                    result = File.Exists(IMPORTED_PICS_FOLDER + "/" + i);
                }
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;
        }
        /// <summary>
        /// Recupera il file della passgina dalla cartella temporanea
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static ImageWrapper getFileImageWrapper(short i)
        {
            // Loads an imported image by index and pairs it with its greyscale rollover; a missing
            // or unreadable file makes the method return null rather than throw.
            ImageWrapper result = null;
            FileStream fileinfo = null;
            try
            {
                if (checkPicFile(i))
                    fileinfo = new FileStream(IMPORTED_PICS_FOLDER + "/" + i, FileMode.Open);
                Bitmap img = null;
                if (fileinfo != null)
                    img = new Bitmap(fileinfo);
                fileinfo.Close();
                if (img != null)
                {
                    result = new ImageWrapper(i);
                    result.Image = img;
                    result.RolloverImage = toGreyScale((Bitmap)result.Image, Constants.BACKGROUD_COLOR_FORM);
                }
            }
            catch (Exception ex)
            {
                result = null;
                if (fileinfo != null)
                    fileinfo.Close();
            }
            return result;
        }

        /// <summary>
        /// Cancella un immagine personalizzata
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        public static bool removeFileImageWrapper(short i)
        {
            // Deletes the file and calls State.resetImage for index i. FileImageWrapperCounter is
            // left unchanged, so the index is never reused, and getImageWrappers skips the gap
            // because getImageWrapper returns null for it. Returns false if the file did not
            // exist.
            bool result = false;
            try
            {
                if (checkPicFile(i))
                {
                    File.Delete(IMPORTED_PICS_FOLDER + "/" + i);
                    State.getInstance().resetImage(i);
                    result = true;
                }
            }
            catch (Exception ex)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Aggiunge una nuova immagine 
        /// </summary>
        /// <param name="filename">nome del file immagine</param>
        /// <returns></returns>
        public static bool addFileImageWrapper(string filename)
        {
            bool result = false;
            FileStream fileinfo = null;
            try
            {
                State state = State.getInstance();
                // The new file takes the current counter value as its name; the counter is
                // incremented and the state stored only after the PNG is written, so a failure
                // midway leaves the counter unchanged.
                short index = state.FileImageWrapperCounter;
                if (checkPicsFolder())
                {
                    fileinfo = new FileStream(filename, FileMode.Open);
                    Bitmap bitmap = new Bitmap(fileinfo);
                    if (bitmap != null)
                    {
                        // Both dimensions use ICON_WIDTH, so every import becomes a square icon
                        // stretched without keeping its aspect ratio, e.g. a 200x100 picture
                        // becomes ICON_WIDTH by ICON_WIDTH.
                        Image resizedBitmap = scaleImage(bitmap,
                        Constants.ICON_WIDTH, Constants.ICON_WIDTH);
                        FileStream filestream = new FileStream(
                             IMPORTED_PICS_FOLDER + "/" + index,
                             FileMode.Create);
                        resizedBitmap.Save(filestream, System.Drawing.Imaging.ImageFormat.Png);
                        filestream.Close();
                        state.FileImageWrapperCounter++;
                        state.store();
                        result = true;
                    }
                }
            }
            catch (Exception)
            {
                // Every failure, including an unreadable or non-image source file, surfaces as
                // ImageImportException, so false is returned only when the pics folder cannot be
                // made available.
                result = false;
                throw new ImageImportException();
            }
            finally
            {
                if (fileinfo != null)
                    fileinfo.Close();
            }
            return result;
        }

        /// <summary>
        /// Ottiene la lista di ImageWrapper a partire dall'indice e per il numero di immagini
        /// </summary>
        /// <param name="index">indice di partenza</param>
        /// <param name="number">numero delle immagini da prelevare</param>
        public static List<ImageWrapper> getImageWrappers(short index, short number)
        {
            List<ImageWrapper> list = new List<ImageWrapper>();
            ImageWrapper wrapper = null;
            // Built-in ids run from index to index+number-1, e.g. index 10 and number 5 give ids
            // 10 to 14; ids whose resource is missing come back null and are left out.
            for (short i = index; i < (index + number); i++)
            {
                wrapper = Utilities.getImageWrapper(i);
                if (wrapper != null)
                {
                    list.Add(wrapper);
                }
            }
            // Every imported image from CUSTOM_IMAGES_INDEX up to the counter is then appended
            // regardless of index and number, read from file each time without the cache; deleted
            // indices are skipped.
            for (short i = Constants.CUSTOM_IMAGES_INDEX; i < State.getInstance().FileImageWrapperCounter; i++)
            {
                wrapper = Utilities.getImageWrapper(i, false);
                if (wrapper != null)
                {
                    list.Add(wrapper);
                }
            }
            return list;
        }

        /// <summary>
        /// Analizza il file se decriptabile e se deserializzabile
        /// </summary>
        public static void checkFile(string filename)
        {
            // Decrypts and deserializes the given file only to prove it can be read; the State
            // produced is discarded. Any failure is written to standard error and rethrown as
            // ApplicationException "DESERIALIZZAZIONE".
            FileStream outputStreamW = null;
            try
            {
                Utilities.key.Key = System.Text.Encoding.ASCII.GetBytes(SECRET);
                key.IV = System.Text.Encoding.ASCII.GetBytes(SECRET);
                XmlSerializer serializer = getSerializer();
                outputStreamW = new FileStream(filename, FileMode.Open);
                CryptoStream tempStreamR = new CryptoStream(outputStreamW, key.CreateDecryptor(), CryptoStreamMode.Read);
                State state = (State)serializer.Deserialize(tempStreamR);
                tempStreamR.Close();
                outputStreamW.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                throw new ApplicationException("DESERIALIZZAZIONE");
            }
            finally
            {
                if (outputStreamW != null)
                    outputStreamW.Close();
            }
        }

        /// <summary>
        /// Scrive l'oggetto per serializzazione nel file di stato
        /// </summary>
        /// <param name="state">stato</param>
        public static void writeFile(State state)
        {
            // Overwrites state.xml with the encrypted serialization of state; exceptions are only
            // written to standard error, so the caller is not told when a save fails.
            FileStream outputStreamW = null;
            try
            {
                Utilities.key.Key = System.Text.Encoding.ASCII.GetBytes(SECRET);
                key.IV = System.Text.Encoding.ASCII.GetBytes(SECRET);
                XmlSerializer serializer = getSerializer();
                outputStreamW = new FileStream(SERIALIZATION_FILE, FileMode.Create);
                CryptoStream tempStreamW = new CryptoStream(outputStreamW, key.CreateEncryptor(),
                        CryptoStreamMode.Write);
                serializer.Serialize(tempStreamW, state);
                // FlushFinalBlock writes the padded last DES block; without it the tail of the XML
                // would be missing and decryption on read would fail.
                tempStreamW.FlushFinalBlock();
                tempStreamW.Close();
                outputStreamW.Close();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
            }
            finally
            {
                if (outputStreamW != null)
                    outputStreamW.Close();
            }
        }

        /// <summary>
        /// Legge lo stato dal file di stato
        /// </summary>
        /// <returns></returns>
        public static State readFromFile()
        {
            // Returns the decrypted State from state.xml. A missing file and any decrypt or
            // deserialization error both surface as ApplicationException "LETTURA", the inner
            // throw being caught and replaced by an identical one.
            State state = null;
            FileStream outputStreamW = null;
            try
            {
                if (File.Exists(SERIALIZATION_FILE))
                {
                    Utilities.key.Key = System.Text.Encoding.ASCII.GetBytes(SECRET);
                    key.IV = System.Text.Encoding.ASCII.GetBytes(SECRET);
                    XmlSerializer serializer = getSerializer();
                    outputStreamW = new FileStream(SERIALIZATION_FILE, FileMode.Open);
                    CryptoStream tempStreamR = new CryptoStream(outputStreamW, key.CreateDecryptor(),
                        CryptoStreamMode.Read);
                    state = (State)serializer.Deserialize(tempStreamR);
                    tempStreamR.Close();
                    outputStreamW.Close();
                    return state;
                }
                throw new ApplicationException("LETTURA");
            }
            catch (Exception e)
            {
                throw new ApplicationException("LETTURA");
            }
            finally
            {
                if (outputStreamW != null)
                    outputStreamW.Close();
            }
        }
        /// <summary>
        /// Restores state.xml from state.xml_bkp, overwriting it; errors are logged to standard
        /// error and otherwise ignored.
        /// </summary>
        private static void copyFromBackup()
        {
            try
            {
                File.Copy(SERIALIZATION_FILE_BKP, SERIALIZATION_FILE, true);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
            }
        }

        /// <summary>
        /// Copies state.xml over the backup, with the same error handling as copyFromBackup.
        /// </summary>
        private static void copyToBackup()
        {
            try
            {
                File.Copy(SERIALIZATION_FILE, SERIALIZATION_FILE_BKP, true);
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
            }
        }

        /// <summary>
        /// Ottiene un ImageWrapper 
        /// </summary>
        /// <param name="id">identificatore dell'icona dell'immagine</param>
        public static ImageWrapper getImageWrapper(short id)
        {
            return getImageWrapper(id, true);
        }

        /// <summary>
        /// Ottiene un ImageWrapper 
        /// </summary>
        /// <param name="id">identificatore dell'icona dell'immagine</param>
        /// <param name="hashtable">inidica se usare la cache con hashatable</param>
        public static ImageWrapper getImageWrapper(short id, bool hashtable)
        {
            // Ids below CUSTOM_IMAGES_INDEX are resources named IMAGE_NAME_STRING followed by the
            // id, e.g. id 7 uses IMAGE_NAME_STRING + "7"; higher ids are imported files. Any
            // exception, such as a missing resource reaching toGreyScale as null, makes the result
            // null, and a null is never cached.
            ImageWrapper result = null;
            try
            {
                if (id < Constants.CUSTOM_IMAGES_INDEX)
                {
                    // singola immagine (basta identificarla tramite lid)         
                    if (hashtable)
                    {
                        if (wrappers == null)
                            wrappers = new System.Collections.Hashtable(50);
                        // With the cache enabled a hit is returned as is; with it disabled a fresh
                        // wrapper is built and not stored, even when the cache already holds one.
                        if (wrappers.ContainsKey(id))
                        {
                            result = (ImageWrapper)wrappers[id];
                        }
                    }
                    if (result == null)
                    {
                        // creazione immagine
                        result = new ImageWrapper(id);
                        result.Image = (Bitmap)Resources.ResourceManager.GetObject(Constants.IMAGE_NAME_STRING + id);
                        result.RolloverImage = toGreyScale((Bitmap)result.Image, Constants.BACKGROUD_COLOR_FORM);
                        if (hashtable)
                        {
                            // Reached only after ContainsKey was false, so Add never meets a
                            // duplicate key.
                            wrappers.Add(id, result);
                        }
                    }
                }
                else
                {
                    // singola immagine (basta identificarla tramite lid)         
                    result = getFileImageWrapper(id);
                }
            }
            catch (Exception e)
            {
                result = null;
            }
            return result;
        }

        /// <summary>
        /// Ottiene un testo prelevato dalle risorse
        /// </summary>
        /// <param name="key">chiave della tacca</param>
        /// <returns>una tacca</returns>
        public static string getTranslation(string key)
        {
            // Looks the key up for Resources.Culture; a missing key gives null rather than an
            // exception.
            return (string)Resources.ResourceManager.GetObject(key, Resources.Culture);
        }

        /// <summary>
        /// Ottiene una lista di tacche prelevate dalle risorse
        /// </summary>
        /// <param name="keys">chiavi da ottenere</param>
        /// <returns>lista di tacche</returns>
        public static string[] getTranslation(string[] keys)
        {
            // Results keep the order of keys; a null array throws before any lookup.
            string[] results = new string[keys.Length];
            for (int i = 0; i < keys.Length; i++)
            {
                results[i] = getTranslation(keys[i]);
            }
            return results;
        }

        /// <summary>
        /// Emette il suono in base all'id. Eccezioni non propagate
        /// </summary>
        /// <param name="id">id del suono</param>
        public static void playSound(short id)
        {
            try
            {
                // NO_SOUND means silence. Otherwise the bytes stored under SOUND_NAME_STRING + id
                // are played from memory. Every exception, e.g. from a missing resource, is
                // swallowed, so sound problems never reach the caller.
                if (id != Constants.NO_SOUND)
                {
                    byte[] soundBytes = (byte[])Resources.ResourceManager.GetObject(Constants.SOUND_NAME_STRING + id);
                    System.IO.Stream soundStream = new MemoryStream(soundBytes);
                    System.Media.SoundPlayer player = new System.Media.SoundPlayer();
                    player.Stream = soundStream;
                    player.Play();
                    player.Dispose();
                }
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Suono salvataggio
        /// </summary>
        public static void playSaved()
        {
            // Each play helper takes the sound id stored in State.Sounds for its event slot and
            // hands it to playSound, so an event set to NO_SOUND stays silent.
            State state = State.getInstance();
            playSound(state.Sounds[Constants.SOUND_SAVED]);
        }

        /// <summary>
        /// Suono cancellazione
        /// </summary>
        public static void playDeleted()
        {
            State state = State.getInstance();
            playSound(state.Sounds[Constants.SOUND_DELETED]);
        }

        /// <summary>
        /// Suono accensione
        /// </summary>
        public static void playStart()
        {
            State state = State.getInstance();
            playSound(state.Sounds[Constants.SOUND_START]);
        }

        /// <summary>
        /// Suono spegnimento
        /// </summary>
        public static void playStop()
        {
            State state = State.getInstance();
            playSound(state.Sounds[Constants.SOUND_STOP]);
        }

        /// <summary>
        /// Suono invio SMS
        /// </summary>
        public static void playSent()
        {
            State state = State.getInstance();
            playSound(state.Sounds[Constants.SOUND_SENT]);
        }

        /// <summary>
        /// Suono conferma
        /// </summary>
        public static void playConfirm()
        {
            State state = State.getInstance();
            playSound(state.Sounds[Constants.SOUND_CONFIRM]);
        }

        /// <summary>
        /// Suono errore
        /// </summary>
        public static void playError()
        {
            State state = State.getInstance();
            playSound(state.Sounds[Constants.SOUND_ERROR]);
        }

        /// <summary>
        /// Restituisce un'immagine in scala di grigio
        /// </summary>
        /// <param name="image">immagine di ingresso rappresentativa delle icone a colori</param>
        /// <param name="backGroundColor">colore di sfondo da applicare</param>
        /// <returns>un'immagine in scala di grigio</returns>
        public static Bitmap toGreyScale(Bitmap image, Color backGroundColor)
        {
            // Pixel (0,0) is taken as the background colour: every pixel with exactly that ARGB
            // value becomes backGroundColor and every other one is turned grey. The image must be
            // at least 1x1.
            Bitmap result = new Bitmap(image.Width, image.Height);
            int clicked = image.GetPixel(0, 0).ToArgb();
            for (int x = 0; x < image.Width; x++)
            {
                for (int y = 0; y < image.Height; y++)
                {
                    int color = image.GetPixel(x, y).ToArgb();

                    if (color != clicked)
                    {
                        // For an opaque pixel the ARGB int is negative, so the arithmetic shift
                        // gives -1 instead of 255; -1 << 24 still yields 0xFF in the top byte, so
                        // the alpha is preserved.
                        int a = color >> 24;
                        int r = (color >> 16) & 0xff;
                        int g = (color >> 8) & 0xff;
                        int b = color & 0xff;
                        // Calcolo Algoritmo luminanza
                        int y1 = (30 * (r + g + b) / 100);

                        // The grey level is 30% of r+g+b, e.g. (200,100,50) gives 30*350/100 =
                        // 105; white gives 229 at most, so the result never reaches pure white.
                        int rgbColor = (a << 24) | (y1 << 16) | (y1 << 8) | y1;
                        result.SetPixel(x, y, Color.FromArgb(rgbColor));

                    }
                    else
                    {
                        // in corrispondenza del backgroud lo rendo tramtasparente
                        result.SetPixel(x, y, backGroundColor);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Restituisce il l'immagine applicando un colore di backgroud al clicked
        /// </summary>
        /// <param name="image">immagine di ingresso</param>
        /// <param name="backGroundColor">colore di sfondo da applicare</param>
        /// <returns>un'immagine con con backgrond window + clicked</returns>
        public static Bitmap getImage(Bitmap image, Color backGroundColor)
        {
            // Uses the same background detection as toGreyScale but keeps every non-background
            // pixel unchanged, only swapping the background for backGroundColor.
            Bitmap result = new Bitmap(image.Width, image.Height);
            int clicked = image.GetPixel(0, 0).ToArgb();
            for (int x = 0; x < image.Width; x++)
            {
                for (int y = 0; y < image.Height; y++)
                {
                    int color = image.GetPixel(x, y).ToArgb();
                    if (color == clicked)
                    {
                        // se il non pixel in corrispondenza del backgroud lo rendo tramtasparente
                        result.SetPixel(x, y, backGroundColor);
                    }
                    else
                    {
                        // lascio il pixel clicked
                        result.SetPixel(x, y, image.GetPixel(x, y));
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Preleva un'immagine per impostare la dimensione in altezza
        /// </summary>
        /// <param name="image"></param>
        /// <param name="newWidth"></param>
        /// <param name="newHeight"></param>
        /// <returns></returns>
        public static Bitmap scaleImage(Bitmap image, int newWidth, int newHeight)
        {
            // Stretches the whole source into the new size without keeping the aspect ratio, e.g.
            // 64x32 into 32x32 halves only the width.
            Bitmap result = new Bitmap(newWidth, newHeight);
            Graphics graphics = Graphics.FromImage(result);
            graphics.DrawImage(image, new Rectangle(0, 0, newWidth, newHeight),
                new Rectangle(0, 0, image.Width, image.Height), GraphicsUnit.Pixel);
            graphics.Dispose();
            return result;
        }

        /// <summary>
        /// Restituisce il testo monitorizzazione
        /// </summary>
        /// <param name="comunicator">dati di accesso comunicatore</param>
        /// <returns>stringa</returns>
        public static string composeSMS(Comunicator comunicator, Command command, Device device, List<string> parameters)
        {
            // The SMS text is the communicator password, a dot, then the compiled command, e.g.
            // password 1234 and command text ABC give "1234.ABC"; the overloads differ only in
            // which compileText variant they call.
            string result = command.compileText(device, parameters);
            result = comunicator.Password + "." + result;
            return result;
        }

        /// <summary>
        /// Same prefix rule, for commands compiled with parameters but no device.
        /// </summary>
        public static string composeSMS(Comunicator comunicator, Command command, List<string> parameters)
        {
            string result = command.compileText(parameters);
            result = comunicator.Password + "." + result;
            return result;
        }

        /// <summary>
        /// Same prefix rule, for commands compiled with neither device nor parameters.
        /// </summary>
        public static string composeSMS(Comunicator comunicator, Command command)
        {
            string result = command.compileText();
            result = comunicator.Password + "." + result;
            return result;
        }

        /// <summary>
        /// Same prefix rule, for commands compiled with a device only.
        /// </summary>
        public static string composeSMS(Comunicator comunicator, Command command, Device device)
        {
            string result = command.compileText(device);
            result = comunicator.Password + "." + result;
            return result;
        }

        /// <summary>
        /// Invio SMS
        /// </summary>
        /// <param name="comunicator">dati di accesso comunicatore</param>
        /// <param name="body">testo</param>
        /// <returns>true se l'invio è riuscito, false altrimenti</returns>
        public static bool sendSMS(Comunicator comunicator, string body)
        {
            // Sends body to comunicator.PhoneNumber. On success it plays the sent sound and shows
            // the confirmation dialog; any exception shows an error dialog instead of propagating.
            bool result = false;
            try
            {
                Microsoft.WindowsMobile.PocketOutlook.SmsMessage sms =
                    new Microsoft.WindowsMobile.PocketOutlook.SmsMessage(comunicator.PhoneNumber, body);

                sms.Send();
                result = true;
                Utilities.playSent();
                MessageDialog.showInfo(Resources.sentTitle, Resources.sentText);
            }
            catch (Exception e)
            {
                MessageDialog.showError("ERRORE INVIO SMS", "ERRORE INVIO SMS");
            }
            return result;
        }

        /// <summary>
        /// Metodo di import per un Impianto
        /// </summary>
        /// <param name="filename">nome del file generato</param>
        /// <returns>il Comunicator di import con i suoi dispositivi</returns>
        public static Comunicator importPlant(string filename)
        {
            // Expected layout: a first line starting with Constants.START_CODE, a communicator
            // line, then one device line for every remaining line up to end of file. A missing or
            // empty second line returns null without error. Every other problem, including a wrong
            // first line or a blank device line, becomes ImportException.
            Comunicator comunicator = null;
            FileStream inputStreamR = null;
            try
            {
                inputStreamR = new FileStream(filename, FileMode.Open);
                StreamReader reader = new StreamReader(inputStreamR);
                // prima riga
                string line = reader.ReadLine();
                // descrittore file impianto vimarcasa
                if (checkStart(line))
                {
                    // seconda riga comunicatore
                    line = reader.ReadLine();
                    if (line != null && line.Length > 0)
                    {
                        comunicator = importComunicator(line);
                        // successive righe dispositivi
                        line = reader.ReadLine();
                        while (line != null)
                        {
                            Device device = importDevice(line);
                            // aggiunta dispositivo al comunicatore
                            comunicator.addDevice(device);
                            // nuova riga
                            line = reader.ReadLine();
                        }
                    }

                }
                else
                {
                    // Thrown inside the try, so it is caught below and replaced by a new
                    // ImportException.
                    throw new ImportException();
                }
                reader.Close();
                inputStreamR.Close();
            }
            catch (Exception e)
            {
                comunicator = null;
                throw new ImportException();
            }
            finally
            {
                if (inputStreamR != null)
                    inputStreamR.Close();
            }
            return comunicator;
        }

        private static bool checkStart(string line)
        {
            // A null line, as from an empty file, throws here and importPlant turns that into
            // ImportException.
            return line.StartsWith(Constants.START_CODE);
        }
        private static Comunicator importComunicator(string line)
        {
            // Cuts three semicolon-terminated fields from the front and ignores whatever follows
            // the third; e.g. "Casa;2;1;" gives name "Casa", type 2 and language 1, while
            // "Casa;2;1" lacks the last separator and throws ImportException.
            string[] fields = new String[COMUNICATOR_FIELDS.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                int pos = line.IndexOf(COMMA);
                if (pos != -1)
                {
                    string field = line.Substring(0, pos);
                    line = line.Substring(pos + 1);
                    fields[i] = field;
                }
                else
                {
                    throw new ImportException();
                }
            }
            Comunicator comunicator = null;
            // Any exception while parsing the numbers or building the communicator becomes
            // ImportException.
            try
            {
                // creazione del comunicatore
                short type = short.Parse(fields[COMUNICATOR_TYPE]);
                comunicator = Comunicator.getComunicator((ComunicatorTypes)type);
                comunicator.Name = fields[COMUNICATOR_NAME];
                type = short.Parse(fields[COMUNICATOR_LANGUAGE]);
                comunicator.Language = (ComunicatorLanguages)type;
            }
            catch (Exception e)
            {
                comunicator = null;
                throw new ImportException();
            }
            return comunicator;
        }
        private static Device importDevice(string line)
        {
            // Same splitting as importComunicator; e.g. "Luce;A1;3;" gives name "Luce", code "A1"
            // and area 3, and a non-numeric area throws ImportException.
            string[] fields = new String[DEVICE_FIELDS.Length];
            for (int i = 0; i < fields.Length; i++)
            {
                int pos = line.IndexOf(COMMA);
                if (pos != -1)
                {
                    string field = line.Substring(0, pos);
                    line = line.Substring(pos + 1);
                    fields[i] = field;
                }
                else
                {
                    throw new ImportException();
                }
            }
            Device device = null;
            try
            {
                device = new Device();
                device.Name = fields[DEVICE_NAME];
                device.Code = fields[DEVICE_CODE];
                short area = short.Parse(fields[DEVICE_AREA]);
                device.Area = (DeviceAreas)area;
            }
            catch (Exception e)
            {
                device = null;
                throw new ImportException();
            }
            return device;
        }
    }
}
