/*
 * Builds a lookup of localised texts for collectibles and trophies from a fixed table of string
 * triples, and serves rows by key. The first read of Instance runs the private constructor, which
 * copies every entry of Data into a dictionary. After that, GetRow only reads the dictionary.
 * Nothing changes the table afterwards, so every caller receives the same stored row objects.
 */
namespace Google2u
{
    using System.Collections.Generic;

    /// <summary>
    /// The collectibles' and trophies' names and descriptions (Collectible.c_name and
    /// c_description). A row is its key, English and Spanish; the other language columns repeat
    /// English.
    /// </summary>
    public class Collectibles
    {
        /// <summary>
        /// Stays null until the first read of Instance, then holds the one table for the rest of
        /// the run.
        /// </summary>
        private static Collectibles _instance;
        /// <summary>
        /// Creates the table lazily, so the dictionary is not filled until some code first asks for
        /// a text. Each later read returns the same object.
        /// </summary>
        public static Collectibles Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Collectibles();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Maps each key (column 0 of Data) to its row; the default string comparer makes matching
        /// ordinal and case-sensitive.
        /// </summary>
        private readonly Dictionary<string, CollectiblesRow> _rows = new Dictionary<string, CollectiblesRow>();

        /// <summary>
        /// Runs only from Instance. Data is already set by then, because static field initialisers
        /// complete before the type's statics are first used. Dictionary.Add throws
        /// ArgumentException on a repeated key, so two entries with the same first string would
        /// make the first read of Instance fail.
        /// </summary>
        private Collectibles()
        {
            foreach (string[] r in Data)
            {
                // Passes the key, the English text and the Spanish text, then English again for
                // each of the twelve remaining languages: fifteen arguments in all. Every entry
                // needs at least three strings, or the indexing throws IndexOutOfRangeException.
                _rows.Add(r[0], new CollectiblesRow(r[0], r[1], r[2], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1]));
            }
        }

        /// <summary>
        /// Null for a key with no row.
        /// </summary>
        public CollectiblesRow GetRow(string rowString)
        {
            CollectiblesRow row;
            // The null test comes first because Dictionary.TryGetValue throws
            // ArgumentNullException on a null key; with it, null falls through to the null result.
            // Example: "Col_Bone" returns the Golden Bone row, while "col_bone" returns null
            // because matching is case-sensitive.
            if (rowString != null && _rows.TryGetValue(rowString, out row))
            {
                return row;
            }
            return null;
        }

        /// <summary>
        /// Each item has a name row and a description row whose key adds "_Desc", e.g. "Col_Duck"
        /// and "Col_Duck_Desc". A caller looks the two up separately.
        /// </summary>
        private static readonly string[][] Data =
        {
            new[] { "Col_Bone", "Golden Bone", "Hueso dorado" },
            new[] { "Col_Bone_Desc", "Shiny, crunchy and very valuable.", "Brillante, crujiente y muy valioso." },
            new[] { "Col_Frisbee", "Frisbee", "Frisbi" },
            new[] { "Col_Frisbee_Desc", "It always comes back, if someone fetches it.", "Siempre vuelve, si alguien lo trae." },
            new[] { "Col_Duck", "Rubber Duck", "Patito de goma" },
            new[] { "Col_Duck_Desc", "Squeaks when bitten. Bitten often.", "Chilla al morderlo. Lo muerden a menudo." },
            new[] { "Col_Slipper", "Lost Slipper", "Zapatilla perdida" },
            new[] { "Col_Slipper_Desc", "Nobody knows whose it was.", "Nadie sabe de quién era." },
            new[] { "Col_Collar", "Spiked Collar", "Collar de pinchos" },
            new[] { "Col_Collar_Desc", "Makes any shiba look tough.", "Hace que cualquier shiba parezca duro." },
            new[] { "Col_Bowl", "Lucky Bowl", "Cuenco de la suerte" },
            new[] { "Col_Bowl_Desc", "Always full in the squad's dreams.", "Siempre lleno en los sueños del escuadrón." },
            new[] { "Col_Stick", "Perfect Stick", "Palo perfecto" },
            new[] { "Col_Stick_Desc", "Straight, light and just the right length.", "Recto, ligero y del largo justo." },
            new[] { "Col_Sock", "Odd Sock", "Calcetín suelto" },
            new[] { "Col_Sock_Desc", "Its pair was never found.", "Su pareja nunca apareció." },
            new[] { "Col_Bandana", "Red Bandana", "Pañuelo rojo" },
            new[] { "Col_Bandana_Desc", "Worn on the squad's first mission.", "Lo llevaron en la primera misión del escuadrón." },
            new[] { "Col_Medal", "Old Medal", "Medalla antigua" },
            new[] { "Col_Medal_Desc", "Nobody remembers what it was for.", "Nadie recuerda por qué la dieron." },
            new[] { "Col_TennisBall", "Tennis Ball", "Pelota de tenis" },
            new[] { "Col_TennisBall_Desc", "Part of a set. Collect them all!", "Parte de una serie. ¡Reúnelas todas!" },
            new[] { "Trophy_KungFu", "Kung Fu Shiba Trophy", "Trofeo Shiba Kung Fu" },
            new[] { "Trophy_KungFu_Desc", "Won on a mission by Kung Fu Shiba.", "Ganado en una misión por Shiba Kung Fu." },
            new[] { "Trophy_Samurai", "Samurai Shiba Trophy", "Trofeo Shiba Samurái" },
            new[] { "Trophy_Samurai_Desc", "Won on a mission by Samurai Shiba.", "Ganado en una misión por Shiba Samurái." },
            new[] { "Trophy_Mecha", "Mecha Shiba Trophy", "Trofeo Shiba Mecha" },
            new[] { "Trophy_Mecha_Desc", "Won on a mission by Mecha Shiba.", "Ganado en una misión por Shiba Mecha." },
            new[] { "Trophy_Dona", "Donut Shiba Trophy", "Trofeo Shiba Dona" },
            new[] { "Trophy_Dona_Desc", "Won on a mission by Donut Shiba.", "Ganado en una misión por Shiba Dona." },
            new[] { "Trophy_Abeja", "Bee Shiba Trophy", "Trofeo Shiba Abeja" },
            new[] { "Trophy_Abeja_Desc", "Won on a mission by Bee Shiba.", "Ganado en una misión por Shiba Abeja." },
            new[] { "Trophy_Estrella", "Star Shiba Trophy", "Trofeo Shiba Estrella" },
            new[] { "Trophy_Estrella_Desc", "Won on a mission by Star Shiba.", "Ganado en una misión por Shiba Estrella." },
            new[] { "Trophy_Aerobics", "Aerobics Shiba Trophy", "Trofeo Shiba Aeróbic" },
            new[] { "Trophy_Aerobics_Desc", "Won on a mission by Aerobics Shiba.", "Ganado en una misión por Shiba Aeróbic." },
            new[] { "Trophy_Ranger", "Ranger Shiba Trophy", "Trofeo Shiba Guardabosques" },
            new[] { "Trophy_Ranger_Desc", "Won on a mission by Ranger Shiba.", "Ganado en una misión por Shiba Guardabosques." },
            new[] { "Trophy_Marino", "Sailor Shiba Trophy", "Trofeo Shiba Marino" },
            new[] { "Trophy_Marino_Desc", "Won on a mission by Sailor Shiba.", "Ganado en una misión por Shiba Marino." },
            new[] { "Trophy_MagicalGirl", "Magical Shiba Trophy", "Trofeo Shiba Mágica" },
            new[] { "Trophy_MagicalGirl_Desc", "Won on a mission by Magical Shiba.", "Ganado en una misión por Shiba Mágica." },
            new[] { "Trophy_Luchador", "Luchador Shiba Trophy", "Trofeo Shiba Luchador" },
            new[] { "Trophy_Luchador_Desc", "Won on a mission by Luchador Shiba.", "Ganado en una misión por Shiba Luchador." },
            new[] { "Trophy_Mariachi", "Mariachi Shiba Trophy", "Trofeo Shiba Mariachi" },
            new[] { "Trophy_Mariachi_Desc", "Won on a mission by Mariachi Shiba.", "Ganado en una misión por Shiba Mariachi." },
            new[] { "Trophy_DOGUINHO", "Doguinho Trophy", "Trofeo Doguinho" },
            new[] { "Trophy_DOGUINHO_Desc", "Won on a mission by Doguinho.", "Ganado en una misión por Doguinho." }
        };
    }
}
