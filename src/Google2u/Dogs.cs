/*
 * Serves the dogs' localised names and descriptions from a built-in table. The first read of
 * Instance runs the private constructor, which loads every Data entry into a dictionary keyed by
 * its first string. GetRow then looks keys up there and never changes the table.
 */
namespace Google2u
{
    using System.Collections.Generic;

    /// <summary>
    /// The dogs' names and descriptions, keyed "Dog_{class}_Name" and "Dog_{class}_Desc" with the
    /// ShibaClasses.Classes name. A row is its key, English and Spanish; the other language
    /// columns repeat English.
    /// </summary>
    public class Dogs
    {
        private static Dogs _instance;
        /// <summary>
        /// Lazily creates the single table on the first read and returns that same object
        /// afterwards.
        /// </summary>
        public static Dogs Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Dogs();
                }
                return _instance;
            }
        }

        private readonly Dictionary<string, DogsRow> _rows = new Dictionary<string, DogsRow>();

        /// <summary>
        /// Each Data entry becomes one row added under its key. A repeated key makes Dictionary.Add
        /// throw ArgumentException, which would make the first read of Instance fail.
        /// </summary>
        private Dogs()
        {
            foreach (string[] r in Data)
            {
                // Passes the key, English and Spanish, then English twelve more times, filling all
                // fifteen parameters.
                _rows.Add(r[0], new DogsRow(r[0], r[1], r[2], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1], r[1]));
            }
        }

        /// <summary>
        /// Null for a key with no row.
        /// </summary>
        public DogsRow GetRow(string rowString)
        {
            DogsRow row;
            // Checking for null before TryGetValue avoids its ArgumentNullException. Example:
            // "Dog_" + "Mecha" + "_Name" finds the row whose English is "Mecha Shiba". A class
            // name with other casing, such as "mecha", finds nothing and gets null.
            if (rowString != null && _rows.TryGetValue(rowString, out row))
            {
                return row;
            }
            return null;
        }

        /// <summary>
        /// Two entries per dog, name then description, both keyed with the same class name. The
        /// keys match exactly, so the casing of a name such as "DOGUINHO" must be kept when a key
        /// is built.
        /// </summary>
        private static readonly string[][] Data =
        {
            new[] { "Dog_KungFu_Name", "Kung Fu Shiba", "Shiba Kung Fu" },
            new[] { "Dog_KungFu_Desc", "Trained in a mountain temple. Never misses a kick.", "Entrenado en un templo de la montaña. Nunca falla una patada." },
            new[] { "Dog_Samurai_Name", "Samurai Shiba", "Shiba Samurái" },
            new[] { "Dog_Samurai_Desc", "Loyal to the squad and sharp as a blade.", "Leal al escuadrón y afilado como una espada." },
            new[] { "Dog_Mecha_Name", "Mecha Shiba", "Shiba Mecha" },
            new[] { "Dog_Mecha_Desc", "Half dog, half machine, all heart.", "Mitad perro, mitad máquina, todo corazón." },
            new[] { "Dog_Dona_Name", "Donut Shiba", "Shiba Dona" },
            new[] { "Dog_Dona_Desc", "Sweet, round and always hungry.", "Dulce, redondo y siempre con hambre." },
            new[] { "Dog_Abeja_Name", "Bee Shiba", "Shiba Abeja" },
            new[] { "Dog_Abeja_Desc", "Busy all day and buzzing with energy.", "Ocupado todo el día y zumbando de energía." },
            new[] { "Dog_Estrella_Name", "Star Shiba", "Shiba Estrella" },
            new[] { "Dog_Estrella_Desc", "Shines brightest on night missions.", "Brilla más en las misiones nocturnas." },
            new[] { "Dog_Aerobics_Name", "Aerobics Shiba", "Shiba Aeróbic" },
            new[] { "Dog_Aerobics_Desc", "Warms up the squad every morning.", "Calienta al escuadrón cada mañana." },
            new[] { "Dog_Ranger_Name", "Ranger Shiba", "Shiba Guardabosques" },
            new[] { "Dog_Ranger_Desc", "Knows every trail and every tree.", "Conoce cada sendero y cada árbol." },
            new[] { "Dog_Marino_Name", "Sailor Shiba", "Shiba Marino" },
            new[] { "Dog_Marino_Desc", "Never gets seasick. Mostly.", "Nunca se marea en el mar. Casi nunca." },
            new[] { "Dog_MagicalGirl_Name", "Magical Shiba", "Shiba Mágica" },
            new[] { "Dog_MagicalGirl_Desc", "Transforms with a sparkle and a bark.", "Se transforma con un destello y un ladrido." },
            new[] { "Dog_Luchador_Name", "Luchador Shiba", "Shiba Luchador" },
            new[] { "Dog_Luchador_Desc", "The mask stays on, even at dinner.", "La máscara no se quita, ni para cenar." },
            new[] { "Dog_Mariachi_Name", "Mariachi Shiba", "Shiba Mariachi" },
            new[] { "Dog_Mariachi_Desc", "Sings the squad's victory songs.", "Canta las canciones de victoria del escuadrón." },
            new[] { "Dog_DOGUINHO_Name", "Doguinho", "Doguinho" },
            new[] { "Dog_DOGUINHO_Desc", "Small, fluffy and impossibly brave.", "Pequeño, esponjoso e increíblemente valiente." }
        };
    }
}
