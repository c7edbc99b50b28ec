/*
 * Holds the game's general interface texts (tutorial steps, menus, settings, store, rating prompt
 * and dog actions) as a keyed table built once from Data. Callers reach it through Instance and
 * fetch a row either by a rowIds value or by its key string. The enum overload turns the value
 * into its member name and delegates to the string overload. The dictionary is filled only in the
 * private constructor, so every lookup after that is a read.
 */
namespace Google2u
{
    using System.Collections.Generic;

    /// <summary>
    /// The game's text table. A row is its key, English and Spanish; the other language columns
    /// repeat English.
    /// </summary>
    public class Game
    {
        /// <summary>
        /// Each member's name is exactly a Data key, listed in the same order as Data, so
        /// GetRow(rowIds) finds a row for every named member. Renaming only a member or only a key
        /// breaks that match, and the lookup then returns null.
        /// </summary>
        public enum rowIds
        {
            /// <summary>
            /// Members take their implicit values by position, not by tutorial number: Tutorial_1
            /// is 0, Tutorial_3 is 2 and Tutorial_5 is 3. Lookups go by name, so these numbers
            /// never reach the table.
            /// </summary>
            Tutorial_1,
            Tutorial_2,
            Tutorial_3,
            /// <summary>
            /// Tutorial_4 and Tutorial_7 are absent both here and in Data, so neither key has a
            /// row.
            /// </summary>
            Tutorial_5,
            Tutorial_6,
            Tutorial_8,
            Tutorial_9,
            Tutorial_10,
            Tutorial_11,
            Tutorial_12,
            Tutorial_13,
            Tutorial_14,
            Tutorial_15,
            Tutorial_16,
            Tutorial_17,
            Tutorial_18,
            Tutorial_19,
            Tutorial_20,
            Tutorial_21,
            Tutorial_22,
            Tutorial_23,
            Tutorial_24,
            Tutorial_25,
            Tutorial_26,
            Tutorial_27,
            Tutorial_28,
            Tutorial_29,
            Tutorial_Special,
            Prize_Level,
            /// <summary>
            /// Gasha_Mins and Gasha_Sec hold the one-letter unit suffixes "m" and "s", the same in
            /// English and Spanish.
            /// </summary>
            Gasha_Mins,
            Gasha_Sec,
            Gasha_Title,
            Settings_Title,
            Settings_Volume,
            Settings_Notifications,
            Settings_Language,
            Settings_Rate,
            Settings_Facebook,
            Rating_Title,
            Rating_Body,
            Rating_Later,
            Menu_Title,
            Menu_Barracks,
            Menu_Shibindex,
            Menu_Treasures,
            Menu_Trophies,
            Menu_Store,
            Menu_Settings,
            Menu_Dig,
            Menu_ControlRoom,
            Menu_Back,
            Menu_Yes,
            Menu_No,
            Menu_Cancel,
            Store_Title,
            Store_Exchange,
            Recruit_Title,
            Shiba_Mission,
            Shiba_Train,
            /// <summary>
            /// Shiba_Power is the last member, with value 60, so the enum has 61 members, one per
            /// Data entry.
            /// </summary>
            Shiba_Power
        }

        private static Game _instance;
        /// <summary>
        /// Builds the table on the first read and hands back that same object on every later read.
        /// </summary>
        public static Game Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Game();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Maps each key string to its row. It is filled once in the constructor, and the default
        /// comparer makes lookups ordinal and case-sensitive.
        /// </summary>
        private readonly Dictionary<string, GameRow> _rows = new Dictionary<string, GameRow>();

        /// <summary>
        /// Runs only from Instance, after the static Data initialiser has finished. Every Data key
        /// must be unique, because Dictionary.Add throws ArgumentException on a duplicate, and that
        /// would surface on the first read of Instance.
        /// </summary>
        private Game()
        {
            foreach (string[] r in Data)
            {
                // Passes fifteen arguments: key, English, Spanish, then English again for the
                // twelve other languages. So GetStringData("FR") on any row here returns the
                // English text.
                _rows.Add(r[0], new GameRow(r[0], r[1], r[2], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1]));
            }
        }

        /// <summary>
        /// Example: GetRow(rowIds.Menu_Back) looks up "Menu_Back" and returns the row whose English
        /// is "Back". A value cast from a number with no member, such as (rowIds)99, becomes the
        /// string "99", finds no key and returns null.
        /// </summary>
        public GameRow GetRow(rowIds rowID)
        {
            return GetRow(rowID.ToString());
        }

        /// <summary>
        /// Null for a key with no row.
        /// </summary>
        public GameRow GetRow(string rowString)
        {
            GameRow row;
            // The null test guards TryGetValue, which throws ArgumentNullException for a null key.
            // A null or unknown string therefore yields null rather than an exception.
            if (rowString != null && _rows.TryGetValue(rowString, out row))
            {
                return row;
            }
            return null;
        }

        /// <summary>
        /// Tutorial keys carry step numbers, and the ones present are 1–3, 5, 6 and 8–29. A key
        /// built from any other number, e.g. "Tutorial_7", gets null from GetRow. Each entry needs
        /// at least three strings, or the constructor's indexing throws.
        /// </summary>
        private static readonly string[][] Data =
        {
            new[] { "Tutorial_1", "Welcome to the barracks, commander! This is where your shiba squad lives.", "¡Bienvenido al cuartel, comandante! Aquí vive tu escuadrón de shibas." },
            new[] { "Tutorial_2", "Right now the squad is empty. Every good squad needs its first recruit.", "Ahora mismo el escuadrón está vacío. Todo buen escuadrón necesita su primer recluta." },
            new[] { "Tutorial_3", "Tap the recruit machine to bring in your first dog. This one is on the house!", "Toca la máquina de reclutamiento para traer a tu primer perro. ¡Este corre por nuestra cuenta!" },
            new[] { "Tutorial_5", "Your first recruit has arrived! Tap it, then tap the mission button to send it out.", "¡Tu primer recluta ha llegado! Tócalo y luego toca el botón de misión para enviarlo." },
            new[] { "Tutorial_6", "Your dog is off on its first mission!", "¡Tu perro ha salido a su primera misión!" },
            new[] { "Tutorial_8", "Each mission costs a few coins and takes a little time.", "Cada misión cuesta unas monedas y lleva un poco de tiempo." },
            new[] { "Tutorial_9", "When it is done, tap the finished mission to open its chest.", "Cuando termine, toca la misión terminada para abrir su cofre." },
            new[] { "Tutorial_10", "Look, the chest brought a collectible home to the barracks!", "¡Mira, el cofre trajo un coleccionable al cuartel!" },
            new[] { "Tutorial_11", "Chests hold coins, diamonds and sometimes a collectible.", "Los cofres guardan monedas, diamantes y a veces un coleccionable." },
            new[] { "Tutorial_12", "Every mission also fills your dog's power bar. Tap your dog and send it out again!", "Cada misión también llena la barra de poder de tu perro. ¡Tócalo y envíalo otra vez!" },
            new[] { "Tutorial_13", "Your dog is on its way! While it works, let's train.", "¡Tu perro va en camino! Mientras trabaja, vamos a entrenar." },
            new[] { "Tutorial_14", "Training happens at the dig site.", "El entrenamiento es en la excavación." },
            new[] { "Tutorial_15", "Swipe down to dig through the dirt and find the toy and the prize coin.", "Desliza hacia abajo para cavar en la tierra y encontrar el juguete y la moneda premio." },
            new[] { "Tutorial_16", "When the mission is done, tap it to open its chest.", "Cuando termine la misión, tócala para abrir su cofre." },
            new[] { "Tutorial_17", "A trophy! It has its own place in your trophy case.", "¡Un trofeo! Tiene su propio lugar en tu vitrina de trofeos." },
            new[] { "Tutorial_18", "Tap the highlighted button to close the trophy case.", "Toca el botón resaltado para cerrar la vitrina de trofeos." },
            new[] { "Tutorial_19", "Now send your dog on one more mission.", "Ahora envía a tu perro a una misión más." },
            new[] { "Tutorial_20", "Missions take time, but a booster finishes them at once.", "Las misiones llevan tiempo, pero un potenciador las termina al instante." },
            new[] { "Tutorial_21", "Here are 300 coins. Tap the booster on the mission panel.", "Aquí tienes 300 monedas. Toca el potenciador en el panel de misión." },
            new[] { "Tutorial_22", "Well done! A bigger squad can run more missions.", "¡Bien hecho! Un escuadrón más grande puede hacer más misiones." },
            new[] { "Tutorial_23", "Recruits cost diamonds, and every class can join only once.", "Los reclutas cuestan diamantes, y cada clase solo puede unirse una vez." },
            new[] { "Tutorial_24", "Tap the recruit machine again to bring in another dog.", "Toca otra vez la máquina de reclutamiento para traer otro perro." },
            new[] { "Tutorial_25", "Welcome to the squad, rookie! You are ready now, commander.", "¡Bienvenido al escuadrón, novato! Ya estás listo, comandante." },
            new[] { "Tutorial_26", "Coins pay for missions; diamonds pay for recruits.", "Las monedas pagan las misiones; los diamantes pagan los reclutas." },
            new[] { "Tutorial_27", "Trade diamonds for coins in the store whenever you run short.", "Cambia diamantes por monedas en la tienda cuando te falten." },
            new[] { "Tutorial_28", "Don't forget the gashapon machine: it gives a free prize every day.", "No olvides la máquina gashapon: da un premio gratis cada día." },
            new[] { "Tutorial_29", "Good luck, commander. The squad is counting on you!", "Buena suerte, comandante. ¡El escuadrón cuenta contigo!" },
            new[] { "Tutorial_Special", "FREE", "GRATIS" },
            new[] { "Prize_Level", "Level", "Nivel" },
            new[] { "Gasha_Mins", "m", "m" },
            new[] { "Gasha_Sec", "s", "s" },
            new[] { "Gasha_Title", "Daily prize", "Premio diario" },
            new[] { "Settings_Title", "Settings", "Ajustes" },
            new[] { "Settings_Volume", "Volume", "Volumen" },
            new[] { "Settings_Notifications", "Notifications", "Notificaciones" },
            new[] { "Settings_Language", "Language", "Idioma" },
            new[] { "Settings_Rate", "Rate us", "Califícanos" },
            new[] { "Settings_Facebook", "Follow us", "Síguenos" },
            new[] { "Rating_Title", "Rate the game", "Califica el juego" },
            new[] { "Rating_Body", "Enjoying the squad? Please take a moment to rate the game.", "¿Te gusta el escuadrón? Tómate un momento para calificar el juego." },
            new[] { "Rating_Later", "Later", "Más tarde" },
            new[] { "Menu_Title", "Menu", "Menú" },
            new[] { "Menu_Barracks", "Barracks", "Cuartel" },
            new[] { "Menu_Shibindex", "Shibindex", "Shibíndice" },
            new[] { "Menu_Treasures", "Treasures", "Tesoros" },
            new[] { "Menu_Trophies", "Trophies", "Trofeos" },
            new[] { "Menu_Store", "Store", "Tienda" },
            new[] { "Menu_Settings", "Settings", "Ajustes" },
            new[] { "Menu_Dig", "Dig site", "Excavación" },
            new[] { "Menu_ControlRoom", "Control room", "Sala de control" },
            new[] { "Menu_Back", "Back", "Volver" },
            new[] { "Menu_Yes", "Yes", "Sí" },
            new[] { "Menu_No", "No, thanks", "No, gracias" },
            new[] { "Menu_Cancel", "Cancel", "Cancelar" },
            new[] { "Store_Title", "Store", "Tienda" },
            new[] { "Store_Exchange", "Exchange", "Cambiar" },
            new[] { "Recruit_Title", "Recruit", "Reclutar" },
            new[] { "Shiba_Mission", "Mission", "Misión" },
            new[] { "Shiba_Train", "Train", "Entrenar" },
            new[] { "Shiba_Power", "Power", "Poder" }
        };
    }
}
