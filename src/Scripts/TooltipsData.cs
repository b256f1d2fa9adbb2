/*
 * Holds the game's player-facing strings in seven languages and builds tooltip text and item names
 * from them. Each text is a string array indexed by language, and the constructor fills all of
 * them once. Every lookup indexes with (int)currentLanguage, so the caller has to set that field
 * before asking for text. GetEquipmentTooltip and its comparison overload generate a name for
 * equipment whose itemName is empty, then pass it to AddEnchantmentToItemName, which adds bonus
 * words and ends in SetItemNameColor to wrap the name in a rich-text color tag. The finished name
 * and enchantment name are written back onto the Equipment object and flagged, so later calls
 * reuse them instead of rebuilding. Spell, usable, scroll and enemy lookups match English
 * identifiers or GameObject names and return localized text with stat lines appended.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Returns tooltips in currently selected language
/// </summary>
public class TooltipsData
{
    /// <summary>
    /// Filled at the end of the constructor with references to the fifteen category arrays, in the
    /// order sword, hammer, dagger, axe, pike, bow, mace, robe, chainmail, leather, cloth, plate,
    /// wooden, steel, energy. Name building indexes it with (int)equipment.equipmentCategory, so
    /// that enum's integer values must follow the same order. Because the inner arrays are the same
    /// objects as the named fields, changing a word in a field changes it here too.
    /// </summary>
    public string[][] equipmentCategories;
    /// <summary>
    /// Holds the type arrays in the order helm, hood, shirt, cuirass, hands, boots, shield, orb,
    /// which is not their declaration order. It is indexed by (int)equipment.equipmentType. Name
    /// building checks type &lt; equipmentTypes.Length (8) before using it, so any type value of 8
    /// or more simply gets no type word in the name.
    /// </summary>
    public string[][] equipmentTypes;
    public string[][] weaponTypes;
    /// <summary>
    /// Built in the constructor from head, body, weapon, offhand, gloves, legs and usable, in that
    /// order, so index 0 is the head text and index 6 the usable-slot text.
    /// </summary>
    public string[][] bodyParts;
    /// <summary>
    /// Selects the language for every lookup in this class through (int)currentLanguage. Until a
    /// caller assigns it, it holds the enum's zero-valued member. Its integer values must match the
    /// ENG..DE index constants in the constructor, or every lookup returns text from the wrong
    /// language.
    /// </summary>
    public Settings.TooltipLanguage currentLanguage;

    /// <summary>
    /// Like every string[10] field below, slot i holds the text for the language whose constructor
    /// constant is i. The constructor writes only slots 0 to 6, so slots 7 to 9 stay null, and
    /// concatenating a null into a string in C# adds nothing.
    /// </summary>
    public string[] level = new string[10];
    public string[] strength = new string[10];
    public string[] strengthDesc = new string[10];
    public string[] intelligence = new string[10];
    public string[] intelligenceDesc = new string[10];
    public string[] agility = new string[10];
    public string[] agilityDesc = new string[10];
    public string[] armor = new string[10];
    public string[] armorDesc = new string[10];
    public string[] constitution = new string[10];
    public string[] constitutionDesc = new string[10];
    public string[] spirit = new string[10];
    public string[] spiritDesc = new string[10];
    public string[] armorReduction = new string[10];
    public string[] criticalChance = new string[10];
    public string[] criticalDamage = new string[10];
    public string[] damage = new string[10];
    public string[] damagetDesc = new string[10];
    /// <summary>
    /// Header text for the knockback line in the equipment, comparison, enchantment and scroll
    /// tooltips. The field name is spelled this way throughout the class.
    /// </summary>
    public string[] konckback = new string[10];
    public string[] konckbackDesc = new string[10];
    public string[] hp = new string[10];
    public string[] hpDesc = new string[10];
    public string[] mp = new string[10];
    public string[] mpDesc = new string[10];
    public string[] spellpower = new string[10];
    public string[] spellpowerDesc = new string[10];
    public string[] weight = new string[10];
    public string[] weightDesc = new string[10];
    public string[] block = new string[10];
    public string[] blockDesc = new string[10];
    public string[] blockFloat = new string[10];
    /// <summary>
    /// Label for the weapon speed line, which the equipment tooltips fill with 1 divided by the bow
    /// cooldown or by the animation speed.
    /// </summary>
    public string[] speed = new string[10];
    /// <summary>
    /// Indexed directly by Equipment.attrBonusesCounter in SetItemNameColor. With four entries,
    /// only counters 0 to 3 are valid indexes, and entry 0 is a named color rather than a hex
    /// value.
    /// </summary>
    public string[] itemNameColorLevels = { "white", "#669900", "#006699", "#6600FF" };

    // list of tooltips

    //EQUIPMENT CATEGORIES
    public string[] sword = new string[10];
    /// <summary>
    /// This array and the other category arrays up to energy are the first word of a generated item
    /// name, looked up through equipmentCategories. Several Polish entries are adjective stems
    /// without an ending, which the name builder completes with getPolishLastLetterForWord.
    /// </summary>
    public string[] hammer = new string[10];
    public string[] dagger = new string[10];
    public string[] axe = new string[10];
    public string[] pike = new string[10];
    public string[] bow = new string[10];
    public string[] mace = new string[10];
    public string[] robe = new string[10];
    public string[] chainmail = new string[10];
    public string[] leather = new string[10];
    public string[] cloth = new string[10];
    public string[] plate = new string[10];
    public string[] wooden = new string[10];
    public string[] steel = new string[10];
    public string[] energy = new string[10];

    //WEAPON TYPES
    public string[] one_hand = new string[10];
    /// <summary>
    /// one_hand, two_hand and ranged are appended on a new line under a generated item name in the
    /// one-argument GetEquipmentTooltip, chosen by equipment.weaponType.
    /// </summary>
    public string[] two_hand = new string[10];
    public string[] ranged = new string[10];

    //EQUIPMENT TYPES
    public string[] hood = new string[10];
    /// <summary>
    /// These type arrays are the second word of a generated item name. equipmentTypes lists helm
    /// before hood, so an array's position there, not its order here, decides which equipmentType
    /// value selects it.
    /// </summary>
    public string[] helm = new string[10];
    public string[] hands = new string[10];
    public string[] boots = new string[10];
    public string[] shirt = new string[10];
    public string[] cuirass = new string[10];
    public string[] shield = new string[10];
    public string[] orb = new string[10];

    //HEAL
    public string[] rubyHeart = new string[10];
    /// <summary>
    /// Used only by GetUsableTooltip, which puts it under the colored Ruby Heart title.
    /// </summary>
    public string[] rubyHeartDesc = new string[10];

    //ENCHANTMENT
    public string[] enchantment = new string[10];
    /// <summary>
    /// The five "of X" arrays are suffixes that AddEnchantmentToItemName adds when at most one
    /// attribute bonus is present. The same text also becomes the enchantment's name.
    /// </summary>
    public string[] enchantmentAgility = new string[10];
    public string[] enchantmentStrength = new string[10];
    public string[] enchantmentConstitution = new string[10];
    public string[] enchantmentIntelligence = new string[10];
    public string[] enchantmentSpirit = new string[10];
    /// <summary>
    /// The named enchantments from here to enchantmentMonk are used when two attribute bonuses
    /// meet, one array per pair. In every language except Polish they go before the item name, and
    /// in Polish after it.
    /// </summary>
    public string[] enchantmentMonkey = new string[10];
    public string[] enchantmentBattlemage = new string[10];
    public string[] enchantmentBear = new string[10];
    public string[] enchantmentShaman = new string[10];
    public string[] enchantmentEagle = new string[10];
    public string[] enchantmentDruid = new string[10];
    public string[] enchantmentSage = new string[10];
    public string[] enchantmentMonk = new string[10];
    /// <summary>
    /// Fallback word used when attrBonusesCounter is 2 but none of the named attribute pairs
    /// matched.
    /// </summary>
    public string[] enchantmentGeneric = new string[10];
    public string[] enchantmentBerserk = new string[10];
    public string[] enchantmentCunning = new string[10];

    // <enchantment> <item> => for example: "Damaging dagger", "Hardened plate"
    public string[] damaging = new string[10];
    public string[] hardened = new string[10];
    public string[] strengthened = new string[10];

    // <enchant> <enchantment> <item> => for example: "Legendary <shadow with agility bonus> cloth hood"
    public string[] legendary = new string[10];

    // BODY PARTS
    public string[] head = new string[10];
    /// <summary>
    /// Body-part labels, gathered in this order into bodyParts by the constructor.
    /// </summary>
    public string[] body = new string[10];
    public string[] weapon = new string[10];
    public string[] offhand = new string[10];
    public string[] gloves = new string[10];
    public string[] legs = new string[10];
    public string[] usable = new string[10];

    //SPELL INFORMATION
    public string[] manacost = new string[10];
    /// <summary>
    /// Label for the cooldown line that closes every spell tooltip, followed by spell.Cooldown.
    /// </summary>
    public string[] cooldown = new string[10];
    public string[] areaOfEffect = new string[10];
    public string[] duration = new string[10];
    public string[] power = new string[10];

    //SPELLS
    public string[] fireball = new string[10];
    /// <summary>
    /// The long descriptions are added to a spell tooltip only when GetSpellTooltip is called with
    /// withDescription true. GetSpellDescription returns them on their own.
    /// </summary>
    public string[] fireballDesc = new string[10];
    public string[] arcaneMissle = new string[10];
    public string[] arcaneMissleDesc = new string[10];
    /// <summary>
    /// Label for the missile count line in the Arcane Missle tooltip.
    /// </summary>
    public string[] arcaneMissleNumber = new string[10];
    public string[] illusion = new string[10];
    public string[] illusionDesc = new string[10];
    public string[] windBuff = new string[10];
    public string[] windBuffDesc = new string[10];
    public string[] fireshield = new string[10];
    public string[] fireshieldDesc = new string[10];
    public string[] enchantWeapon = new string[10];
    public string[] enchantWeaponDesc = new string[10];
    public string[] frostblast = new string[10];
    public string[] frostblastDesc = new string[10];

    //QUEST
    public string[] clearRoomTitle = new string[10];
    /// <summary>
    /// The quest title and description pairs are only stored here. Nothing in this class reads
    /// them.
    /// </summary>
    public string[] clearRoomDesc = new string[10];
    public string[] slayTitle = new string[10];
    public string[] slayDesc = new string[10];
    public string[] findItemTitle = new string[10];
    public string[] findItemDesc = new string[10];
    public string[] questCompleted = new string[10];
    public string[] reward = new string[10];
    public string[] questForLevel = new string[10];
    /// <summary>
    /// The first index picks the quest item and the second the language. The constructor fills row
    /// 0 only.
    /// </summary>
    public string[,] questItemNames = new string[3, 10];

    //INVENTORY
    public string[] equipmentList = new string[10];

    //HUD
    public string[] notEnoughMana = new string[10];
    public string[] spellOnCooldown = new string[10];
    public string[] levelUp = new string[10];
    public string[] pointsToSpend = new string[10];
    public string[] youDied = new string[10];
    public string[] poisoned = new string[10];
    public string[] slowed = new string[10];

    //TUTORIAL
    public string[,] tutorial = new string[5, 10];

    //DEATH SCREEN
    public string[] congratulations = new string[10];
    public string[] playerDied = new string[10];
    /// <summary>
    /// The first index picks the world (0 to 3) and the second the language.
    /// </summary>
    public string[,] worldNames = new string[4, 10];
    public string[] pressStart = new string[10];

    //ENCHANTMENT
    public string[] enchantingtGeneralInstructions = new string[10];
    public string[] enchantingtBreakDownInstructions = new string[10];
    public string[] enchantingtEnchantInstructions1 = new string[10];
    public string[] enchantingtEnchantInstructions2 = new string[10];

    //SideBars
    public string[] dungeonCounter = new string[10];
    public string[] score = new string[10];

    //Misc
    public string[] interactWith = new string[10];
    public string[] language = new string[10];

    //MENU
    public string[] newGameText = new string[10];
    /// <summary>
    /// The first index picks the mode (0 normal, 1 colorless) and the second the language.
    /// </summary>
    public string[,] gameMode = new string[2, 10];
    public string[] musicVolumeText = new string[10];
    public string[] soundVolumeText = new string[10];
    public string[] exitButtonText = new string[10];
    public string[] deleteSaveStateButtonText = new string[10];
    public string[] creditsButtonText = new string[10];
    public string[] creditsProgramming = new string[10];
    public string[] creditsGraphics = new string[10];
    public string[] creditsMusic = new string[10];
    public string[] creditsSoundEffects = new string[10];
    public string[] creditsTesting = new string[10];
    public string[] creditsThanks = new string[10];
    public string[] creditsBack = new string[10];
    public string[] saveAndExitButtonText = new string[10];
    public string[] breakDownButtonText = new string[10];
    public string[] enchantButtonText = new string[10];

    //LOGIN
    public string[] login = new string[10];
    public string[] logout = new string[10];
    public string[] logging = new string[10];
    public string[] highscore = new string[10];
    public string[] loggedIn = new string[10];
    public string[] inputLogin = new string[10];
    public string[] inputPassword = new string[10];
    public string[] loginPlaceholder = new string[10];
    public string[] passwordPlaceholder = new string[10];
    public string[] welcome = new string[10];

    //TOP BAR
    public string[] optionsButton = new string[10];

    //MONSTERS
    public string[] eyeBiter = new string[10];
    public string[] mummy = new string[10];
    public string[] frog = new string[10];
    public string[] frogShaman = new string[10];
    public string[] zombie = new string[10];
    public string[] blackKnight = new string[10];
    public string[] wasp = new string[10];
    public string[] creeper = new string[10];
    public string[] mushroom = new string[10];


    /// <summary>
    /// Fills every language slot of every text array, then builds the lookup tables from the
    /// finished arrays. The tables hold references, so they must be built after the arrays they
    /// point to, which is why they are assigned at the very end.
    /// </summary>
    public TooltipsData()
    {
        // language indexes max should be 9
        // Languages: English(ENG); Polish(PL); Italian (IT); Russian (RU);  Dutch (NL); Spanish (ES); German (DE)
        int ENG = 0;
        // These locals are the only definition of which slot holds which language. Lookups
        // elsewhere use (int)currentLanguage instead, so these numbers and the
        // Settings.TooltipLanguage values have to stay in step.
        int PL = 1;
        int IT = 2;
        int RU = 3;
        int NL = 4;
        int ES = 5;
        int DE = 6;

        // Each line fills one array for all seven languages. Reading level[(int)currentLanguage]
        // later returns the matching string, for example "Poziom" when the language value is 1.
        level[ENG] = "Level"; level[PL] = "Poziom"; level[IT] = "Livello"; level[RU] = "уровень"; level[NL] = "Niveau"; level[ES] = "Nivel"; level[DE] = "Stufe";
        strength[ENG] = "Strength"; strength[PL] = "Siła"; strength[IT] = "Forza"; strength[RU] = "сила"; strength[NL] = "Sterkte"; strength[ES] = "Fuerza"; strength[DE] = "Stärke";
        intelligence[ENG] = "Intelligence"; intelligence[PL] = "Inteligencja"; intelligence[IT] = "Intelligenza"; intelligence[RU] = "разум"; intelligence[NL] = "Intelligentie"; intelligence[ES] = "Inteligencia"; intelligence[DE] = "Intelligenz";
        agility[ENG] = "Agility"; agility[PL] = "Zwinność"; agility[IT] = "Agilità"; agility[RU] = "ловкость"; agility[NL] = "Behendigheid"; agility[ES] = "Agilidad"; agility[DE] = "Geschicklichkeit";
        armor[ENG] = "Armor"; armor[PL] = "Pancerz"; armor[IT] = "Corazza"; armor[RU] = "доспехи"; armor[NL] = "Pantser"; armor[ES] = "Armadura"; armor[DE] = "Rüstung";
        constitution[ENG] = "Constitution"; constitution[PL] = "Budowa"; constitution[IT] = "Costituzione"; constitution[RU] = "телосложение"; constitution[NL] = "Gestel"; constitution[ES] = "Complexión"; constitution[DE] = "Gesundheit";
        spirit[ENG] = "Spirit"; spirit[PL] = "Duch"; spirit[IT] = "Spirito"; spirit[RU] = "дух"; spirit[NL] = "Geest"; spirit[ES] = "Magia"; spirit[DE] = "Geist";
        damage[ENG] = "Damage"; damage[PL] = "Obrażenia"; damage[IT] = "Lesione"; damage[RU] = "урон"; damage[NL] = "Schade"; damage[ES] = "Daño"; damage[DE] = "Schaden";
        konckback[ENG] = "Knockback"; konckback[PL] = "Odrzut"; konckback[IT] = "Contraccolpo"; konckback[RU] = "низвержение"; konckback[NL] = "Terugduwen"; konckback[ES] = "Empuje"; konckback[DE] = "Rückstoss";
        hp[ENG] = "Health Points"; hp[PL] = "Punkty życia"; hp[IT] = "Punti di vita"; hp[RU] = "очки здоровья"; hp[NL] = "Levenspunten"; hp[ES] = "Salud"; hp[DE] = "Lebenspunkte";
        mp[ENG] = "Spirit Power"; mp[PL] = "Moc duchowa"; mp[IT] = "Potere di spirito"; mp[RU] = "сила духа"; mp[NL] = "Geestkracht"; mp[ES] = "Maná"; mp[DE] = "Magiepunkte";
        spellpower[ENG] = "Spellpower"; spellpower[PL] = "Siła zaklęć"; spellpower[IT] = "Forza di incantesimo"; spellpower[RU] = "сила заклятия"; spellpower[NL] = "Spreukenkracht"; spellpower[ES] = "Potencia de hechizos"; spellpower[DE] = "Zauberkraft";
        weight[ENG] = "Weight"; weight[PL] = "Ciężar"; weight[IT] = "Peso"; weight[RU] = "вес"; weight[NL] = "Gewicht"; weight[ES] = "Peso"; weight[DE] = "Gewicht";
        block[ENG] = "Block"; block[PL] = "Blokowanie"; block[IT] = "Blocco"; block[RU] = "блок"; block[NL] = "Blokkeren"; block[ES] = "Bloqueo"; block[DE] = "Blocken";
        blockFloat[ENG] = "Blocked"; blockFloat[PL] = "Blok"; blockFloat[IT] = "Bloccato"; blockFloat[RU] = "блокирован"; blockFloat[NL] = "Geblokkeerd"; blockFloat[ES] = "Bloqueado"; blockFloat[DE] = "geblockt";
        speed[ENG] = "Speed"; speed[PL] = "Szybkość"; speed[IT] = "Velocità"; speed[RU] = "скорость"; speed[NL] = "Snelheid"; speed[ES] = "Velocidad"; speed[DE] = "Geschwindigkeit";
        armorReduction[ENG] = "Damage reduction"; armorReduction[PL] = "Zmniejszenie obrażeń"; armorReduction[IT] = "Riduzione di danni"; armorReduction[RU] = "снижение ущерба"; armorReduction[NL] = "Schade reductie"; armorReduction[ES] = "Reducción de daño"; armorReduction[DE] = "Schadensreduzierung";
        criticalChance[ENG] = "Critical hit chance"; criticalChance[PL] = "Szansa na krytyczne trafienie"; criticalChance[IT] = "Probabilità di colpo critico"; criticalChance[RU] = "возможность нанести решающий удар "; criticalChance[NL] = "Kritische slagkans"; criticalChance[ES] = "Probabilidad de golpe crítico"; criticalChance[DE] = "Chance auf einen kritischen Treffer";
        criticalDamage[ENG] = "Critical hit damage multiplier"; criticalDamage[PL] = "Mnożnik obrażeń krytycznych"; criticalDamage[IT] = "Moltiplicatore di lesioni critiche"; criticalDamage[RU] = "многократность урона от решающего удара"; criticalDamage[NL] = "Kritische slag schadeverbeteraar"; criticalDamage[ES] = "Multiplicador de daño de golpe crítico"; criticalDamage[DE] = "Erhöhung des kritischen Schadens";
        //EQUIPMENT CATEGORIES
        sword[ENG] = "Sword"; sword[PL] = "Miecz"; sword[IT] = "Spada"; sword[RU] = "меч"; sword[NL] = "Zwaard"; sword[ES] = "Espada"; sword[DE] = "Schwert";
        // Category words are written in the singular and form the first part of names such as
        // "Steel Helm". In Polish the stem takes its ending from the type word that follows.
        hammer[ENG] = "Hammer"; hammer[PL] = "Młot"; hammer[IT] = "Martello"; hammer[RU] = "молот"; hammer[NL] = "Hamer"; hammer[ES] = "Martillo"; hammer[DE] = "Hammer";
        dagger[ENG] = "Dagger"; dagger[PL] = "Sztylet"; dagger[IT] = "Pugnale"; dagger[RU] = "кинжал"; dagger[NL] = "Dolk"; dagger[ES] = "Daga"; dagger[DE] = "Dolch";
        axe[ENG] = "Axe"; axe[PL] = "Topór"; axe[IT] = "Ascia"; axe[RU] = "секира"; axe[NL] = "Bijl"; axe[ES] = "Hacha"; axe[DE] = "Axt";
        pike[ENG] = "Pike"; pike[PL] = "Włócznia"; pike[IT] = "Lancia"; pike[RU] = "пика"; pike[NL] = "Piek"; pike[ES] = "Pica"; pike[DE] = "Hellebarde";
        bow[ENG] = "Bow"; bow[PL] = "Łuk"; bow[IT] = "Arco"; bow[RU] = "лук"; bow[NL] = "Boog"; bow[ES] = "Arco"; bow[DE] = "Bogen";
        mace[ENG] = "Mace"; mace[PL] = "Obuch"; mace[IT] = "Mazza"; mace[RU] = "дубина"; mace[NL] = "Strijdknots"; mace[ES] = "Maza"; mace[DE] = "Streitkolben";
        // The Polish robe stem is never shown. For robes, the Polish branch of name building
        // replaces the whole name with the type word alone.
        robe[ENG] = "Robe"; robe[PL] = "Szat"; robe[IT] = "Toga"; robe[RU] = "одеяние"; robe[NL] = "Gewaad"; robe[ES] = "Túnica"; robe[DE] = "Umhang";
        chainmail[ENG] = "Chainmail"; chainmail[PL] = "Kolcz"; chainmail[IT] = "Usbergo"; chainmail[RU] = "кольчуга"; chainmail[NL] = "Maliënkolder"; chainmail[ES] = "Cota de malla"; chainmail[DE] = "Kettenhemd";
        // Example of a Polish stem: "Skórzan" followed by type "Buty" ends in 'y', which maps to
        // 'e' and gives "Skórzane Buty".
        leather[ENG] = "Leather"; leather[PL] = "Skórzan"; leather[IT] = "Cuoio"; leather[RU] = "кожаный"; leather[NL] = "Leer"; leather[ES] = "Piel"; leather[DE] = "Leder";
        cloth[ENG] = "Cloth"; cloth[PL] = "Materiałow"; cloth[IT] = "Stoffa"; cloth[RU] = "матерчатый"; cloth[NL] = "Stof"; cloth[ES] = "Tela"; cloth[DE] = "Stoff";
        plate[ENG] = "Plate"; plate[PL] = "Płytow"; plate[IT] = "Lastra"; plate[RU] = "пластинчатый"; plate[NL] = "Plaat"; plate[ES] = "Laḿina"; plate[DE] = "Blech";
        wooden[ENG] = "Wooden"; wooden[PL] = "Drewnian"; wooden[IT] = "Legno"; wooden[RU] = "деревянный"; wooden[NL] = "Hout"; wooden[ES] = "Madera"; wooden[DE] = "hölzern";
        steel[ENG] = "Steel"; steel[PL] = "Stalow"; steel[IT] = "Acciaio"; steel[RU] = "стальной"; steel[NL] = "Staal"; steel[ES] = "Acero"; steel[DE] = "Stahl";
        energy[ENG] = "Energy"; energy[PL] = "Energetyczn"; energy[IT] = "Energia"; energy[RU] = "энергия"; energy[NL] = "Energie"; energy[ES] = "Energía"; energy[DE] = "Energie";
        //EQUIPMENT TYPES
        hood[ENG] = "Hood"; hood[PL] = "Kaptur"; hood[IT] = "Cappuccio"; hood[RU] = "капюшон"; hood[NL] = "Kap"; hood[ES] = "Capucha"; hood[DE] = "Kapuze";
        // Type words form the second part of generated names. In the Spanish branch of the
        // comparison tooltip they come first instead, as in "Casco de Acero".
        helm[ENG] = "Helm"; helm[PL] = "Hełm"; helm[IT] = "Elmo"; helm[RU] = "шлем"; helm[NL] = "Helm"; helm[ES] = "Casco"; helm[DE] = "Helm";
        hands[ENG] = "Gloves"; hands[PL] = "Rękawice"; hands[IT] = "Guanti"; hands[RU] = "перчатки"; hands[NL] = "Handschoenen"; hands[ES] = "Guantes"; hands[DE] = "Hände";
        boots[ENG] = "Boots"; boots[PL] = "Buty"; boots[IT] = "Stivali"; boots[RU] = "сапоги"; boots[NL] = "Schoenen"; boots[ES] = "Botas"; boots[DE] = "Stiefel";
        shirt[ENG] = "Shirt"; shirt[PL] = "Koszula"; shirt[IT] = "Camicia"; shirt[RU] = "рубашка"; shirt[NL] = "Shirt"; shirt[ES] = "Camisa"; shirt[DE] = "Hemd";
        cuirass[ENG] = "Cuirass"; cuirass[PL] = "Napierśnik"; cuirass[IT] = "Piastrone"; cuirass[RU] = "кираса"; cuirass[NL] = "Kuras"; cuirass[ES] = "Armadura"; cuirass[DE] = "Kürass";
        shield[ENG] = "Shield"; shield[PL] = "Tarcza"; shield[IT] = "Scudo"; shield[RU] = "щит"; shield[NL] = "Schild"; shield[ES] = "Escudo"; shield[DE] = "Schild";
        // orb is the last entry of equipmentTypes, at index 7. Types numbered 8 or more are not
        // found there and produce names without a type word.
        orb[ENG] = "Orb"; orb[PL] = "Kula"; orb[IT] = "Globo"; orb[RU] = "шар"; orb[NL] = "Bol"; orb[ES] = "Orbe"; orb[DE] = "Zauberkugel";

        // weapon types
        one_hand[ENG] = "One hand weapon"; one_hand[PL] = "Broń jednoręczna"; one_hand[IT] = "Arma a una mano"; one_hand[RU] = "одноручное оружие"; one_hand[NL] = "Éénhandig wapen"; one_hand[ES] = "Arma de una mano"; one_hand[DE] = "einhändige Waffe";
        // Added on a second line of the name, after a "\n", for two-handed weapons.
        two_hand[ENG] = "Two hand weapon"; two_hand[PL] = "Broń dwuręczna"; two_hand[IT] = " Arma a due mani"; two_hand[RU] = "двуручное оружие"; two_hand[NL] = "Tweehandig wapen"; two_hand[ES] = "Arma de dos manos"; two_hand[DE] = "zweihändige Waffe";
        ranged[ENG] = "Ranged weapon"; ranged[PL] = "Broń dystansowa"; ranged[IT] = "Arma a distanza"; ranged[RU] = "дистанционное оружие"; ranged[NL] = "Afstandswapen"; ranged[ES] = "Arma a distancia"; ranged[DE] = "Fernkampfwaffe";
        //ENCHANTMENT

        enchantment[ENG] = "Enchantment"; enchantment[PL] = "Zaklęcie"; enchantment[IT] = "Incanto"; enchantment[RU] = "волшебство"; enchantment[NL] = "Betovering"; enchantment[ES] = "Encantamiento"; enchantment[DE] = "Verzauberung";
        // The English, Italian, Dutch, Spanish and German single-attribute texts are full "of
        // Agility" phrases because they are appended after the item name in every language.
        enchantmentAgility[ENG] = "of Agility"; enchantmentAgility[PL] = "Zwinności"; enchantmentAgility[IT] = "di Agilità"; enchantmentAgility[RU] = "ловкий"; enchantmentAgility[NL] = "van Behendigheid"; enchantmentAgility[ES] = "de Agilidad"; enchantmentAgility[DE] = "der Geschicklichkeit";
        enchantmentStrength[ENG] = "of Strength"; enchantmentStrength[PL] = "Siły"; enchantmentStrength[IT] = "di Forza"; enchantmentStrength[RU] = "сильный"; enchantmentStrength[NL] = "van Sterkte"; enchantmentStrength[ES] = "de Fuerza"; enchantmentStrength[DE] = "der Stärke";
        enchantmentConstitution[ENG] = "of Constitution"; enchantmentConstitution[PL] = "Budowy"; enchantmentConstitution[IT] = "di Costituzione"; enchantmentConstitution[RU] = "принадлежащий телосложению"; enchantmentConstitution[NL] = "van Gestel"; enchantmentConstitution[ES] = "de Complexión"; enchantmentConstitution[DE] = "der Gesundheit";
        enchantmentIntelligence[ENG] = "of Intelligence"; enchantmentIntelligence[PL] = "Inteligencji"; enchantmentIntelligence[IT] = "di Intelligenza"; enchantmentIntelligence[RU] = "умный"; enchantmentIntelligence[NL] = "van Intelligentie"; enchantmentIntelligence[ES] = "de Inteligencia"; enchantmentIntelligence[DE] = "der Intelligenz";
        enchantmentSpirit[ENG] = "of Spirit"; enchantmentSpirit[PL] = "Ducha"; enchantmentSpirit[IT] = "di Spirito"; enchantmentSpirit[RU] = "духовый"; enchantmentSpirit[NL] = "van Geest"; enchantmentSpirit[ES] = "de Magia"; enchantmentSpirit[DE] = "des Geistes";
        // Polish "Zaklęt" is a stem. AddEnchantmentToItemName adds an ending from the last letter
        // of the current name before placing it in front.
        enchantmentGeneric[ENG] = "Enchanted"; enchantmentGeneric[PL] = "Zaklęt"; enchantmentGeneric[IT] = "Generale"; enchantmentGeneric[RU] = "заколдованный"; enchantmentGeneric[NL] = "Betoverd"; enchantmentGeneric[ES] = "Encantado"; enchantmentGeneric[DE] = "verzaubert";
        // Chosen when both agility and strength bonuses are positive, the first pair tested.
        enchantmentBerserk[ENG] = "Berserker's"; enchantmentBerserk[PL] = "Berserkera"; enchantmentBerserk[IT] = "Frenetico"; enchantmentBerserk[RU] = " бешеный "; enchantmentBerserk[NL] = "Berserker's"; enchantmentBerserk[ES] = "Frenético"; enchantmentBerserk[DE] = "Berserker";
        enchantmentCunning[ENG] = "Cunning"; enchantmentCunning[PL] = "Sprytu"; enchantmentCunning[IT] = "Furbo"; enchantmentCunning[RU] = "коварный"; enchantmentCunning[NL] = "Sluwheid"; enchantmentCunning[ES] = "Astuto"; enchantmentCunning[DE] = "listig";
        enchantmentMonkey[ENG] = "Monkey"; enchantmentMonkey[PL] = "Małpy"; enchantmentMonkey[IT] = "Scimmiesco"; enchantmentMonkey[RU] = "обезьяна"; enchantmentMonkey[NL] = "Aap"; enchantmentMonkey[ES] = "Mono"; enchantmentMonkey[DE] = "Affe";
        enchantmentBattlemage[ENG] = "Battlemage"; enchantmentBattlemage[PL] = "Maga bitewnego"; enchantmentBattlemage[IT] = "di Mago Lottatore"; enchantmentBattlemage[RU] = "маг-воитель"; enchantmentBattlemage[NL] = "Strijdstovenaar"; enchantmentBattlemage[ES] = "Mago de batalla"; enchantmentBattlemage[DE] = "Kampfmagier";
        enchantmentBear[ENG] = "Bear"; enchantmentBear[PL] = "Niedźwiedzia"; enchantmentBear[IT] = "di Orso"; enchantmentBear[RU] = "медведь"; enchantmentBear[NL] = "Beer"; enchantmentBear[ES] = "Oso"; enchantmentBear[DE] = "Bär";
        enchantmentShaman[ENG] = "Shaman"; enchantmentShaman[PL] = "Szamana"; enchantmentShaman[IT] = "di Sciamano"; enchantmentShaman[RU] = "шаман"; enchantmentShaman[NL] = "Sjamaan"; enchantmentShaman[ES] = "Chamán"; enchantmentShaman[DE] = "Schamane";
        enchantmentEagle[ENG] = "Eagle"; enchantmentEagle[PL] = "Orła"; enchantmentEagle[IT] = "di Aquila"; enchantmentEagle[RU] = "орёл"; enchantmentEagle[NL] = "Adelaar"; enchantmentEagle[ES] = "Águila"; enchantmentEagle[DE] = "Adler";
        enchantmentDruid[ENG] = "Druid"; enchantmentDruid[PL] = "Druida"; enchantmentDruid[IT] = "di Druido"; enchantmentDruid[RU] = "жрец"; enchantmentDruid[NL] = "Druïde"; enchantmentDruid[ES] = "Druida"; enchantmentDruid[DE] = "Druide";
        enchantmentSage[ENG] = "Sage"; enchantmentSage[PL] = "Mędrca"; enchantmentSage[IT] = "di Saggio"; enchantmentSage[RU] = "мудрец"; enchantmentSage[NL] = "Wijze"; enchantmentSage[ES] = "Sabio"; enchantmentSage[DE] = "Weiser";
        enchantmentMonk[ENG] = "Monk"; enchantmentMonk[PL] = "Mnicha"; enchantmentMonk[IT] = "di Monaco"; enchantmentMonk[RU] = "монах"; enchantmentMonk[NL] = "Monnik"; enchantmentMonk[ES] = "Monje"; enchantmentMonk[DE] = "Mönsch";

        // Prefixed when attrBonusesCounter is above 2. This replaces all pair and single-attribute
        // words, but it still follows any damage, armor or block prefixes already added.
        legendary[ENG] = "Legendary"; legendary[PL] = "Legendarn"; legendary[IT] = "Fiabesco"; legendary[RU] = "легендарный"; legendary[NL] = "Legendarisch"; legendary[ES] = "Legendario"; legendary[DE] = "legendär";

        // <enchantment> <item> => for example: "Damaging dagger", "Hardened plate"
        hardened[ENG] = "Hardened"; hardened[PL] = "Utwardzon"; hardened[IT] = "Indurito"; hardened[RU] = "закалённый"; hardened[NL] = "Verharde"; hardened[ES] = "Endurecido"; hardened[DE] = "gehärtet";
        // With the Polish stem "Krzywdząc" and the name "Miecz", the last letter 'z' gives 'y', so
        // the name becomes "Krzywdzący Miecz".
        damaging[ENG] = "Damaging"; damaging[PL] = "Krzywdząc"; damaging[IT] = "Danneggiante"; damaging[RU] = "вредящий"; damaging[NL] = "Schadelijke"; damaging[ES] = "Dañoso"; damaging[DE] = "schädlich";
        strengthened[ENG] = "Strengthened"; strengthened[PL] = "Wzmocnion"; strengthened[IT] = "Rinforzato"; strengthened[RU] = "укрепляющий"; strengthened[NL] = "Versterkte"; strengthened[ES] = "Fortalecido"; strengthened[DE] = "verstärkt";


        // Heading text for the inventory equipment list.
        equipmentList[ENG] = "Equipment list"; equipmentList[PL] = "Lista ekwipunku"; equipmentList[IT] = "Elenco di attrezzature"; equipmentList[RU] = "список снаряжения"; equipmentList[NL] = "Uitrustingslijst"; equipmentList[ES] = "Listado de equipamiento"; equipmentList[DE] = "Inventar";

        // HUD message text, stored here for callers that read the field directly.
        notEnoughMana[ENG] = "Not enough spirit power"; notEnoughMana[PL] = "Za mało mocy duchowej"; notEnoughMana[IT] = "Insufficiente potere di spirito"; notEnoughMana[RU] = "недостаточно силы духа"; notEnoughMana[NL] = "Niet genoeg Geestkracht"; notEnoughMana[ES] = "No hay suficiente magia"; notEnoughMana[DE] = "Zu wenig Magiepunkte!";

        spellOnCooldown[ENG] = "Spell on cooldown"; spellOnCooldown[PL] = "Czar się ładuje"; spellOnCooldown[IT] = "Incanto si ricarica"; spellOnCooldown[RU] = "заклятие в процессе зарядки"; spellOnCooldown[NL] = "Spreuk koelt nog af"; spellOnCooldown[ES] = "Hechizo en enfriamiento"; spellOnCooldown[DE] = "Zauber in Abkühlungsphase!";

        //BODY PARTS
        head[ENG] = "Head"; head[PL] = "Głowa"; head[IT] = "Testa"; head[RU] = "голова"; head[NL] = "Hoofd"; head[ES] = "Cabeza"; head[DE] = "Kopf";
        // Label for the chest slot. It sits at index 1 of bodyParts.
        body[ENG] = "Chest"; body[PL] = "Tors"; body[IT] = "Torso"; body[RU] = "грудная клетка"; body[NL] = "Borst"; body[ES] = "Tórax"; body[DE] = "Brust";
        weapon[ENG] = "Weapon"; weapon[PL] = "Broń"; weapon[IT] = "Arma"; weapon[RU] = "оружие"; weapon[NL] = "Wapen"; weapon[ES] = "Arma"; weapon[DE] = "Waffe";
        offhand[ENG] = "Offhand"; offhand[PL] = "Druga ręka"; offhand[IT] = "Fuori mano"; offhand[RU] = "импровизированный"; offhand[NL] = "Andere hand"; offhand[ES] = "Otro"; offhand[DE] = "linke Hand";
        gloves[ENG] = "Arms"; gloves[PL] = "Ramiona"; gloves[IT] = "Guanti"; gloves[RU] = "рука"; gloves[NL] = "Armen"; gloves[ES] = "Manos"; gloves[DE] = "Handschuhe";
        legs[ENG] = "Legs"; legs[PL] = "Nogi"; legs[IT] = "Gambe"; legs[RU] = "ноги"; legs[NL] = "Benen"; legs[ES] = "Piernas"; legs[DE] = "Beine";
        usable[ENG] = "Usable"; usable[PL] = "Aktywowany"; usable[IT] = "Operativo"; usable[RU] = "полезный"; usable[NL] = "Bruikbaar"; usable[ES] = "Utilizable"; usable[DE] = "nutzbarer Gegenstand";

        // Title shown in color by GetUsableTooltip when the item name is "Ruby Heart".
        rubyHeart[ENG] = "Ruby Heart"; rubyHeart[PL] = "Rubinowe Serce"; rubyHeart[IT] = "Cuore di rubino"; rubyHeart[RU] = "рубиновое сердце"; rubyHeart[NL] = "Robijnen hart"; rubyHeart[ES] = "Corazón de Rubí"; rubyHeart[DE] = "Rubinherz";
        // Each language gets its own statement here because the sentence is too long for the
        // one-line pattern used above.
        rubyHeartDesc[ENG] = "By using the power of the Ruby Heart you can restore your health.";
        rubyHeartDesc[PL] = "Używając mocy zaklętej w Rubinowym Sercu bohater może odzyskać zdrowie.";
        rubyHeartDesc[IT] = "Adoperando il potere incantato nel Cuore di Rubino, puoi guarire";
        rubyHeartDesc[RU] = "при помощи Рубинового Сердца можно восстановить здоровье";
        rubyHeartDesc[NL] = "Door de kracht van het Robijnen hart te gebruiken worden je levenspunten genezen.";
        rubyHeartDesc[ES] = "Usando el Corazón de Rubí puedes restaurar tu salud.";
        rubyHeartDesc[DE] = "Mit der Kraft des Rubinherzens, können Lebenspunkte wieder hergestellt werden.";

        // Label for the mana cost line that every spell tooltip ends with, whether or not the
        // spell name matched.
        manacost[ENG] = "Spirit power required"; manacost[PL] = "Wymagana moc duchowa"; manacost[IT] = "Potere di spirito richiesto"; manacost[RU] = "требуется сила духа"; manacost[NL] = "Meer Geestkracht is vereist"; manacost[ES] = "Magia requerida"; manacost[DE] = "Benötigte Magiepunkte";
        // Label paired with spell.Cooldown on the last line of every spell tooltip.
        cooldown[ENG] = "Coodlown time"; cooldown[PL] = "Czas ładowania"; cooldown[IT] = "Tempo di ricarica"; cooldown[RU] = "время заряжения"; cooldown[NL] = "Afkoeltijd"; cooldown[ES] = "Tiempo de enfriamiento"; cooldown[DE] = "Abklingzeit";
        areaOfEffect[ENG] = "Area of effect"; areaOfEffect[PL] = "Pole rażenia"; areaOfEffect[IT] = "Raggio di azione"; areaOfEffect[RU] = "поле действия"; areaOfEffect[NL] = "Areaal effect"; areaOfEffect[ES] = "Area de efecto"; areaOfEffect[DE] = "Wirkkungsbereich";
        // Shown with the computed missile number only when that number is above zero.
        arcaneMissleNumber[ENG] = "Number of missles"; arcaneMissleNumber[PL] = "Liczba pocisków"; arcaneMissleNumber[IT] = "Numero di missili segreti"; arcaneMissleNumber[RU] = "количество зарядов"; arcaneMissleNumber[NL] = "Aantal projectielen"; arcaneMissleNumber[ES] = "Cantidad de disparos"; arcaneMissleNumber[DE] = "Anzahl Zaubergeschosse";
        duration[ENG] = "Duration"; duration[PL] = "Czas trwania"; duration[IT] = "Durata"; duration[RU] = "продолжительность"; duration[NL] = "Duur"; duration[ES] = "Duración"; duration[DE] = "Dauer";
        power[ENG] = "Power"; power[PL] = "Moc"; power[IT] = "Potere"; power[RU] = "сила"; power[NL] = "Kracht"; power[ES] = "Poder"; power[DE] = "Stärke";

        //SPELLS
        fireball[ENG] = "Fireball"; fireball[PL] = "Ognista kula"; fireball[IT] = "Palla di fuoco"; fireball[RU] = "огненный шар"; fireball[NL] = "Vuurbal"; fireball[ES] = "Bola de fuego"; fireball[DE] = "Feuerball";
        // The descriptions are plain sentences without rich-text tags, joined under the spell
        // title with a single newline.
        fireballDesc[ENG] = "Hurl a projectile created entirely of flames. It will fly in a straight path directly in front of the caster untill it hits an obstacle or an enemy. Upon impact it explodes and damages all enemies in its radius.";
        fireballDesc[PL] = "Czar tworzy ognistą kulę, która zostanie wystrzelona w kierunku, w którym patrzy się bohater. Kula będzie leciała w prostej linii aż trafi przeszkodę lub wroga. Po zderzeniu nastąpi wybuch raniący wrogów w polu rażenia.";
        fireballDesc[IT] = "Lancia la palla creata interamente di fuoco. Volerà dritto nella direzione dove guarda l’eroe, finché non colpirà un ostacolo o un nemico. Esplodendo, colpirà tutti i nemici nel raggio d’azione.";
        fireballDesc[RU] = "метательный огненный шар, состоящий исключительно из пламени. Летит прямо перед персонажем, высказывающим заклятие, пока не ударит в препятствие или противника. После удара взрывается и разрушает всё и всех в пределах радиуса действия";
        fireballDesc[NL] = "Werp een projectiel volledig gemaakt van vlammen. Het zal voor de werper in een recht pad vliegen totdat het een obstakel of een vijand raakt. Bij botsing explodeert en beschadigt het alle vijanden in zijn radius.";
        fireballDesc[ES] = "Lanza un proyectil de flamas. Viaja en una trayectoria recta enfrete de ti hasta tocar un obstáculo o enemigo. Al impactar explota y daña a todos los enemigos a su alrededor.";
        fireballDesc[DE] = "Wirf eine mächtigen Feuerball. Der Feuerball fliegt in einer geraden Linie, bis er einen Gegner oder ein Hinderniss trifft und schadet beim Aufprall all denen, die in seinem Wirkungsbereich stehen.";

        // Title for the branch of GetSpellTooltip that matches the exact English identifier
        // "Arcane Missle".
        arcaneMissle[ENG] = "Arcane Missles"; arcaneMissle[PL] = "Magiczne Pociski"; arcaneMissle[IT] = "Missili segreti"; arcaneMissle[RU] = "волшебные заряды"; arcaneMissle[NL] = "Arcaanse raketten"; arcaneMissle[ES] = "Misiles Arcanos"; arcaneMissle[DE] = "Zaubergeschoss";
        arcaneMissleDesc[ENG] = "Create orbs of pure spirit power which will seek the nearest enemy and approach them, damaging and exploding on touch.";
        arcaneMissleDesc[PL] = "Czar tworzy kule z czystej energii duchowej, które wyszukują najbliższego wroga i gonią go, by wybuchnąć i zadać mu obrażenia.";
        arcaneMissleDesc[IT] = "Crea le sfere del potere di spirito puro. Cercheranno il nemico più vicino, lo raggiungeranno, e lo colpiranno esplodendo al primo contatto.";
        arcaneMissleDesc[RU] = "Создаёт сферические тела чистой духовой силы, которые ищут ближайшего врага, приближаются к нему и взрываются после прикосновения.";
        arcaneMissleDesc[NL] = "Creëer bollen van pure geestkracht die de dichtstbijzijnde vijand opzoeken en bij aanraking beschadigen en exploderen.";
        arcaneMissleDesc[ES] = "Crea esferas de Magia pura que siguen al enemigo más cercano hasta alcanzarlo, explotando y causando daño al contacto.";
        arcaneMissleDesc[DE] = "Erschafft Zauberkugeln, die sich ihren Feind selbst suchen und bei Kontakt explodieren.";

        // Title for the Illusion branch, which shows only a duration line before the shared mana
        // and cooldown lines.
        illusion[ENG] = "Illusion"; illusion[PL] = "Iluzja"; illusion[IT] = "Illusione"; illusion[RU] = "мираж"; illusion[NL] = "Illusie"; illusion[ES] = "Espejismo"; illusion[DE] = "Illusion";
        illusionDesc[ENG] = "Create an illusion of yourself running in a straight line in front of you. As long as the illusion exists enemies will target it instead of you.";
        illusionDesc[PL] = "Tworzy iluzję bohatera, która będzie biec w prostej lini. Tak długo jak istnieje, przeciwnicy będa atakowali iluzję zamiast bohatera.";
        illusionDesc[IT] = "Crea una immagine di te stesso che ti precede correndo davanti a te. Finché appare, i nemici attaccheranno questa immagine invece dell’eroe.";
        illusionDesc[RU] = "создаёт копию-мираж Твоего персонажа, бегущую перед тобой по прямой. Притягивает внимание врага и является его целью вместо Твоего персонажа, пока не погибнет";
        illusionDesc[NL] = "Creëer een illusie van jezelf rennend in een rechte lijn voor jouw uit. Zolang de illusie bestaat zien vijanden het als hun doelwit zien in plaats van jou.";
        illusionDesc[ES] = "Crea un espejísmo de ti mismo corriendo en una linea recta enfrente a ti. Los enemigos atacarán al espejismo en vez de ti.";
        illusionDesc[DE] = "Erschaffe einen Doppelgänger, welcher geradeaus läuft und Gegner verwirrt.";

        // Title for the Wind Buff branch, which shows a power line instead of a damage line.
        windBuff[ENG] = "Wind Buff"; windBuff[PL] = "Zaklęcie Powietrza"; windBuff[IT] = "Vento furioso"; windBuff[RU] = "порыв ветра"; windBuff[NL] = "Wind Buff"; windBuff[ES] = "Potenciador de aire"; windBuff[DE] = "Verbesserung des Windes";
        windBuffDesc[ENG] = "Empower yourself with the element of air and gain the swiftness of the wind, granting additional movement speed.";
        windBuffDesc[PL] = "Czar zaklina bohatera żwyiołem powietrza i czyni go szybkim niczym wiatr, zwiękaszając prędkość ruchu.";
        windBuffDesc[IT] = "Assegnati  il componente di aria che ti darà  la velocità del vento e ti consentirà di accelerare movimenti.";
        windBuffDesc[RU] = "придаёт Твоему персонажу силу воздушной стихии, проворность ветра и дар приумножения скорости";
        windBuffDesc[NL] = "Versterk jezelf met het element van de lucht en behaal de vlugheid van de wind, krijg additionele bewegingssnelheid.";
        windBuffDesc[ES] = "Te potencia con el elemento del aire y adquiere la ligereza del aire, otorgándote velocidad de movimiento.";
        windBuffDesc[DE] = "Das Element Luft umhüllt Dich und Du erhälst die Kraft des Windes, welche Deine Geschwindigkeit erhöht.";

        // Title for the Fireshield branch, which shows damage and duration.
        fireshield[ENG] = "Fireshield"; fireshield[PL] = "Tarcza Ognia"; fireshield[IT] = "Scudo di fuoco"; fireshield[RU] = "огненный щит"; fireshield[NL] = "Vuurschild"; fireshield[ES] = "Escudo de Fuego"; fireshield[DE] = "Feuerschild";
        fireshieldDesc[ENG] = "Engulf yourself in flames that will damage anybody who comes near.";
        fireshieldDesc[PL] = "Czar otacza bohatera płomieniami, które będą palić wrogów, którzy podejdą zbyt blisko.";
        fireshieldDesc[IT] = "Immergiti nelle fiamme che distruggeranno chiunque si avvicini a te.";
        fireshieldDesc[RU] = "полностью покрывает Твоего персонажа языками пламени, которые уничтожают любого, кто к нему приблизится";
        fireshieldDesc[NL] = "Verzwelg jezelf in vlammen die iedereen nabij zullen beschadigen.";
        fireshieldDesc[ES] = "Te cubre completamente con fuego que daña a cualquiera que se acerque.";
        fireshieldDesc[DE] = "Hülle Dich in Flammen und verbrenne jeden, der es wagt sich Dir zu nähern.";

        // Title for the Enchant Weapon branch, which shows damage and duration.
        enchantWeapon[ENG] = "Enchant Weapon"; enchantWeapon[PL] = "Zaklęcie Broni"; enchantWeapon[IT] = "Incanto di arma"; enchantWeapon[RU] = "колдующее оружие"; enchantWeapon[NL] = "Betover wapen"; enchantWeapon[ES] = "Encanta-Arma"; enchantWeapon[DE] = "Waffe verzaubern";
        enchantWeaponDesc[ENG] = "Enchant your weapon with your spirit power to make it deal more harm to enemies.";
        enchantWeaponDesc[PL] = "Czar zaklina broń twoją mocą duchową, zwiększając zadawane przez nią obrażenia.";
        enchantWeaponDesc[IT] = "Incanta la tua arma con il potere di spirito per maggiorare le lesioni che essa causerà ai nemici.";
        enchantWeaponDesc[RU] = "заколдовывает оружие Твоего персонажа силой духа, чтоба нанести ещё бóльший урон врагам";
        enchantWeaponDesc[NL] = "Betover je wapen met jouw geestkracht, zodat het meer schade kan verrichten aan vijanden.";
        enchantWeaponDesc[ES] = "Encanta tu arma con magia para hacer más daño a los enemigos.";
        enchantWeaponDesc[DE] = "Verzaubere Deine Waffe mit der Kraft Deines Geistes und füge zusätzlichen Schaden, abhängig von deinem Geistwert, zu";

        // Title for the Frostblast branch, which shows damage and duration.
        frostblast[ENG] = "Frostblast"; frostblast[PL] = "Frostblast"; frostblast[IT] = "Raffica di gelo"; frostblast[RU] = "морозный взрыв"; frostblast[NL] = "Frostblast"; frostblast[ES] = "Ráfaga helada"; frostblast[DE] = "Frostwelle";
        frostblastDesc[ENG] = "Release a wave of chill wind, freezing nearby enemies in place.";
        frostblastDesc[PL] = "Release a wave of chill wind, freezing nearby enemies in place.";
        frostblastDesc[IT] = "Rilascia l’onda del vento gelido per ghiacciare sul posto i nemici più vicini a te.";
        frostblastDesc[RU] = "выпускает волну лютого ветра, которая на ее пути замораживает на месте всех врагов ";
        frostblastDesc[NL] = "Release a wave of chill wind, freezing nearby enemies in place.";
        frostblastDesc[ES] = "Libera una onda de aire gélido que congela a los enemigos cercanos.";
        frostblastDesc[DE] = "Eine Welle aus eiskaltem Wind gefriert alle, die sich in Deiner Nähe befinden.";

        //QUEST
        clearRoomTitle[ENG] = "Clear room"; clearRoomTitle[PL] = "Wycszyść pokój"; clearRoomTitle[IT] = "Stanza pulita"; clearRoomTitle[RU] = "Убери в комнате"; clearRoomTitle[NL] = "Zone ontruimd"; clearRoomTitle[ES] = "Espacio despejado"; clearRoomTitle[DE] = "Bereinige einen Raum von Monstern!";
        // The quest descriptions are full sentences, each assigned on its own line per language.
        clearRoomDesc[ENG] = "One of the rooms is infested by a big group of enemies - slay them and you shall be rewarded.";
        clearRoomDesc[PL] = "W jednym z pokojów jest duża grupa potworów - pozbądź się ich aby dostać nagrodę.";
        clearRoomDesc[IT] = "Una delle stanze è infestata da un numeroso gruppo di nemici – trucidali e sarai premiato.";
        clearRoomDesc[RU] = "Одна из комнат оккупирована большой группой врагов- убей их и получите вознаграждение.";
        clearRoomDesc[NL] = "Één van de zones is geinfesteerd met een grote groep vijanden - Versla ze en wordt beloond.";
        clearRoomDesc[ES] = "Uno de los espacios está infestado por un gran grupo de enemigos. ¡Derrótalos y recibe una recompensa!";
        clearRoomDesc[DE] = "In einem der Räume treiben sich gefährliche Monster umher - besiege sie und Du sollst belohnt werden!";

        // The '?' in these texts is a literal character. Nothing in this class substitutes a value
        // for it.
        slayTitle[ENG] = "Slay ?"; slayTitle[PL] = "Pokonaj ?"; slayTitle[IT] = "Trucidare ?"; slayTitle[RU] = "Убить ?"; slayTitle[NL] = "Versla ?"; slayTitle[ES] = "¿Matar?"; slayTitle[DE] = "Erschlage ?";
        slayDesc[ENG] = "There is a very dangerous ? in this dungeon. Slay him!";
        slayDesc[PL] = "W tym lochu jest bardzo potężny potwór. Zabij go!";
        slayDesc[IT] = "Ci sono molti pericoli in questa prigione. Trucidalo!";
        slayDesc[RU] = "В этой темнице ? очень опасно. Убей его!";
        slayDesc[NL] = "Er is een zeer gevaarlijke ? in deze kerker. Versla hem!";
        slayDesc[ES] = "¿Hay algo verdaderamente peligroso en esta mazmorra?... ¡Mátalo!";
        slayDesc[DE] = "Ein besonders gefährliches Monster mit dem Namen ? zieht irgendwo in der Nähe umher. Besiege es!";

        // Title for the find-item quest, paired with findItemDesc below it.
        findItemTitle[ENG] = "Find item"; findItemTitle[PL] = "Znajdź przedmiot"; findItemTitle[IT] = "Trova attrezzo"; findItemTitle[RU] = "Найди вещь"; findItemTitle[NL] = "Zoek item"; findItemTitle[ES] = "Encuentra el objeto"; findItemTitle[DE] = "Gestohlener Gegenstand";
        findItemDesc[ENG] = "One of the monsters stole a very important item to me. Please help me find it!";
        findItemDesc[PL] = "Jeden z potworów ukradł mi bardzo ważny przedmiot. Proszę, odnajdź go!";
        findItemDesc[IT] = "Uno dei mostri mi ha rubato un’attrezzo molto importante. Aiutami a trovarlo, per favore!";
        findItemDesc[RU] = "Один из монтров украл очень важную для меня вещь.Пожалуйста, помоги мне ее найти!";
        findItemDesc[NL] = "Één van de monsters heeft een zeer belangrijke item van mij gestolen. Alsjeblieft, help me het te vinden!";
        findItemDesc[ES] = "Uno de los monstruos robó un objeto muy importante para mi. ¡Por favor, ayúdame a encontrarlo!";
        findItemDesc[DE] = "Eines der Monster hat einen mir wichtigen Gegenstand gestohlen. Bitte hilf mir, diesen zurück zu erlangen!";

        // Short quest and reward labels, one line per text across all seven languages.
        questCompleted[ENG] = "Quest completed"; questCompleted[PL] = "Zadanie wykonane!"; questCompleted[IT] = "Ricerca completata"; questCompleted[RU] = "Поиски закончены"; questCompleted[NL] = "Queeste volbracht"; questCompleted[ES] = "Misión completada"; questCompleted[DE] = "Aufgabe erfüllt!";
        reward[ENG] = "Reward"; reward[PL] = "Nagroda"; reward[IT] = "Premio"; reward[RU] = "Вознаграждение"; reward[NL] = "Beloning"; reward[ES] = "Recompensa"; reward[DE] = "Belohnung";
        questForLevel[ENG] = "Current quest"; questForLevel[PL] = "Bieżące zadanie"; questForLevel[IT] = "Ricerca corrente"; questForLevel[RU] = "Поски в процессе"; questForLevel[NL] = "Huidige queesten"; questForLevel[ES] = "Misión actual"; questForLevel[DE] = "Aktuelle Aufgabe";
        // Only the row-0 quest item is given names. Rows 1 and 2 of questItemNames keep null
        // entries.
        questItemNames[0, ENG] = "Sock"; questItemNames[0, PL] = "Skarpetka"; questItemNames[0, IT] = "Calzino"; questItemNames[0, RU] = "Носок"; questItemNames[0, NL] = "Sok"; questItemNames[0, ES] = "Calcetín"; questItemNames[0, DE] = "Socke";

        //SideBars
        dungeonCounter[ENG] = "Dungeon"; dungeonCounter[PL] = "Loch"; dungeonCounter[IT] = "Prigione"; dungeonCounter[RU] = "Темница"; dungeonCounter[NL] = "Kerker"; dungeonCounter[ES] = "Mazmorra"; dungeonCounter[DE] = "Kerker";
        // Sidebar score label, separate from the login screen's highscore text.
        score[ENG] = "Score"; score[PL] = "Punkty"; score[IT] = "Punteggio"; score[RU] = "Счёт"; score[NL] = "Score"; score[ES] = "Puntuación"; score[DE] = "Punktzahl";

        //LOGIN
        login[ENG] = "Login"; login[PL] = "Zaloguj"; login[IT] = "Accesso"; login[RU] = "Логин"; login[NL] = "Login"; login[ES] = "Iniciar Sesión"; login[DE] = "Anmelden";
        // Login and logout labels and placeholder texts for the login screen.
        logout[ENG] = "Logout"; logout[PL] = "Wyloguj"; logout[IT] = "Disconnettere"; logout[RU] = "Выйти"; logout[NL] = "Uitloggen"; logout[ES] = "Terminar Sesión"; logout[DE] = "Abmelden";
        logging[ENG] = "Logging in"; logging[PL] = "Logowanie"; logging[IT] = "Accedere"; logging[RU] = "Войти"; logging[NL] = "Inloggen"; logging[ES] = "Iniciando Sesión"; logging[DE] = "Anmelden";
        highscore[ENG] = "Score"; highscore[PL] = "Wynik"; highscore[IT] = "Punteggio"; highscore[RU] = "Счёт"; highscore[NL] = "Score"; highscore[ES] = "Puntuación"; highscore[DE] = "Punktestand";
        loggedIn[ENG] = "Logged in as"; loggedIn[PL] = "Zalogowany"; loggedIn[IT] = "Introdursi come"; loggedIn[RU] = "Войти в качестве"; loggedIn[NL] = "Ingelogd als"; loggedIn[ES] = "Conectado como"; loggedIn[DE] = "Angemeldet als";
        inputLogin[ENG] = "Input login"; inputLogin[PL] = "Wprowadź login"; inputLogin[IT] = "Introduzione login"; inputLogin[RU] = "Ввести логин"; inputLogin[NL] = "Voer login in"; inputLogin[ES] = "Ingresar usuario"; inputLogin[DE] = "Name";
        inputPassword[ENG] = "Input password"; inputPassword[PL] = "Wprowadź hasło"; inputPassword[IT] = "Introduzione password"; inputPassword[RU] = "Ввести пароль"; inputPassword[NL] = "Voer wachtwoord in"; inputPassword[ES] = "Ingresar contraseña"; inputPassword[DE] = "Passwort";
        loginPlaceholder[ENG] = "Login"; loginPlaceholder[PL] = "Login"; loginPlaceholder[IT] = "Accesso"; loginPlaceholder[RU] = "Логин"; loginPlaceholder[NL] = "Login"; loginPlaceholder[ES] = "Usuario"; loginPlaceholder[DE] = "Anmeldung";
        passwordPlaceholder[ENG] = "Password"; passwordPlaceholder[PL] = "Hasło"; passwordPlaceholder[IT] = "Parola d’ordine"; passwordPlaceholder[RU] = "Пароль"; passwordPlaceholder[NL] = "Wachtwoord"; passwordPlaceholder[ES] = "Contraseña"; passwordPlaceholder[DE] = "Passwort";

        //HUD
        levelUp[ENG] = "Level Up!"; levelUp[PL] = "Nowy Poziom!"; levelUp[IT] = "Livello successivo!"; levelUp[RU] = "высший уровень!"; levelUp[NL] = "Niveau omhoog!"; levelUp[ES] = "¡Haz subido un nivel!"; levelUp[DE] = "Stufenaufstieg!";
        pointsToSpend[ENG] = "Points to spend"; pointsToSpend[PL] = "Punkty do wydania"; pointsToSpend[IT] = "Punti da spendere"; pointsToSpend[ES] = "Puntos para gastar"; pointsToSpend[DE] = "Noch zu verteilende Punkte";
        // HUD death text. The death screen uses the separate playerDied array.
        youDied[ENG] = "You Died"; youDied[PL] = "Zginąłeś"; youDied[IT] = "Sei morto"; youDied[RU] = "Ты погиб"; youDied[NL] = "Je ging dood"; youDied[ES] = "¡Haz muerto!"; youDied[DE] = "Du bist gestorben!";
        poisoned[ENG] = "Poisoned"; poisoned[PL] = "Zatrucie"; poisoned[IT] = "Avvelenato"; poisoned[RU] = "отравлен"; poisoned[NL] = "Vergiftigd"; poisoned[ES] = "Envenenado"; poisoned[DE] = "Vergifted";
        slowed[ENG] = "Slowed"; slowed[PL] = "Spowolnienie"; slowed[IT] = "Rallentato"; slowed[RU] = "замедление"; slowed[NL] = "Vertraagd"; slowed[ES] = "Ralentizado"; slowed[DE] = "Verlangsamt";

        //MONSTERS
        eyeBiter[ENG] = "Eye Biter"; eyeBiter[PL] = "Oczogryz"; eyeBiter[IT] = "Pungiocchio"; eyeBiter[RU] = "Глазоед"; eyeBiter[NL] = "Oog Bijter"; eyeBiter[ES] = "Muerde-ojos"; eyeBiter[DE] = "Augenbeisser";
        // Monster display names, returned by GetEnemyName from substrings of the enemy
        // GameObject's name.
        mummy[ENG] = "Mummy"; mummy[PL] = "Mumia"; mummy[IT] = "Mummia"; mummy[RU] = "Мумия"; mummy[NL] = "Mummie"; mummy[ES] = "Momia"; mummy[DE] = "Mumie";
        frog[ENG] = "Frog"; frog[PL] = "Żaba"; frog[IT] = "Rana"; frog[RU] = "Лягушка"; frog[NL] = "Kikker"; frog[ES] = "Rana"; frog[DE] = "Frosch";
        frogShaman[ENG] = "Frog Shaman"; frogShaman[PL] = "Żabi szaman"; frogShaman[IT] = "Sciamano rana"; frogShaman[RU] = "Шаман лягушка"; frogShaman[NL] = "Kikker Sjamaan"; frogShaman[ES] = "Rana Chamán"; frogShaman[DE] = "Frosch Schamane";
        zombie[ENG] = "Zombie"; zombie[PL] = "Zombie"; zombie[IT] = "Zombie"; zombie[RU] = "Зомби"; zombie[NL] = "Zombie"; zombie[ES] = "Zombie"; zombie[DE] = "Zombie";
        blackKnight[ENG] = "Black Knight"; blackKnight[PL] = "Czarny rycerz"; blackKnight[IT] = "Cavalliere nero"; blackKnight[RU] = "Чёрный рыцарь"; blackKnight[NL] = "Zwarte Ridder"; blackKnight[ES] = "Caballero Negro"; blackKnight[DE] = "Schwarzer Ritter";
        wasp[ENG] = "Wasp"; wasp[PL] = "Osa"; wasp[IT] = "Vespa"; wasp[RU] = "Оса"; wasp[NL] = "Wesp"; wasp[ES] = "Avispa"; wasp[DE] = "Wespe";
        // Returned for any enemy whose GameObject name contains "Creeper".
        creeper[ENG] = "Creeper"; creeper[PL] = "Śluz"; creeper[IT] = "Rampicante"; creeper[RU] = "Подзучий"; creeper[NL] = "Sluiper"; creeper[ES] = "Murmurador"; creeper[DE] = "Kriecher";
        mushroom[ENG] = "Mushroom"; mushroom[PL] = "Grzyb"; mushroom[IT] = "Fungo"; mushroom[RU] = "Гриб"; mushroom[NL] = "Paddestoel"; mushroom[ES] = "Hongo"; mushroom[DE] = "Pilz";

        //TUTORIAL
        tutorial[0, ENG] = "<color='#D358F7'>BASICS</color>\n\nThe basic controls include walking, attacking and blocking. The default mappings for these are:\n" +
                 " - CTRL for attack\n - ALT for blocking (with shield equipped)\n - END for using equipped usable item\n - ENTER - pickup item\n - DEL for interaction\n" +
                 "F - Open/close inventory\n - WSAD for movement\n" +
                 "When using a controller\n A, RB, X, B, Y and SELECT buttons are used for attacking, blocking, using item, pickup, interaction and opening inventory.";

        // Page 0 of the tutorial. The first index of tutorial is the page (0 to 4) and the second
        // the language. Each page opens with a rich-text color tag around its heading, and "\n"
        // breaks the lines when a Unity text component renders it.
        tutorial[0, PL] = "<color='#D358F7'>PODSTAWY</color>\n\nPodstawowe sterowanie polega na poruszaniu się, atakowaniu i blokowaniu. Domyślne ustawienia to:\n" +
                " - CTRL aby atakować\n - ALT aby blokować (tarczą)\n - END aby użyć aktywowanego przedmiotu\nENTER - podnoszenie przedmiotów\n" +
                "F - Otwieranie/zamykanie ekwipunku\n - WSAD aby się poruszać\n" +
                "Uzywając pada przyciski A, RB, X, B i SELECT służą odpowiednio do atakowania, blokowania, aktywowania przedmiotu, podnoszenia i otwierania ekwipunku.";

        tutorial[0, IT] = "<color='#D358F7'>BASI</color>\n\nIl controllo di base comprende: camminare, attaccare, bloccare. Tracce predefinite:\n" +
                 " - CTRL per attaccare\n - ALT per bloccare (con scudo)\n - END per utilizzo di un attrezzo attivato\nENTER – per prendere attrezzi\n" +
                 "F - Apri/chiudi repertorio di attrezzi\n - WSAD per camminare\n" +
                 "Utilizzando il pad,  i tasti A, RB, X, B i SELECT servono in ordine per attaccare, per bloccare, per utilizzo di attrezzi, per prendere attrezzi e per aprire repertorio di attrezzi.";

        tutorial[0, RU] = "<color='#D358F7'>ОСНОВНЫЕ</color>\n\nОсновные операции включают в себя: хождение, нападение и блокирование. Комбинации клавиш, служащие этому:\n" +
                 " - CTRL для нападения\n - ALT для блокировки (при помощи щита)\n - END с целью применения оснащённых полезных вещей \n - ENTER – собирание вещей\n" +
                 "F - Open/посчитывание запасов под конец игры\n - WSAD для передвижения\n" +
                 " - оперирование клавишами A, RB, X, B и SELECT – для нападения, блокирования, пользования вещами, собирания и подсчитывание запасов в начале игры";

        tutorial[0, NL] = "<color='#D358F7'>DE BASIS</color>\n\nDe basiscontroles omvatten lopen, aanvallen en blokkeren. De standaardindeling hiervoor is:\n" +
                 " - CTRL voor aanvallen\n - ALT voor blokkeren (Indien uitgerust met een schild)\n - END om bruikbare items van je uitrusting te gebruiken\n - ENTER - items oprapen\n" +
                 "F - Openen/sluiten boedel\n - WSAD bewegen\n" +
                 "Bij het gebruik van een controller A, RB, X, B en SELECT knoppen voor aanvallen, blokkeren, gebruik items, oprapen en boedel openen.";

        tutorial[0, ES] = "<color='#D358F7'>LO BÁSICO</color>\n\nLos controles básicos incluyen caminar, atacar y bloquear. Las teclas predefinidas son:\n" +
                 " - CTRL para atacar\n - ALT para bloquear (teniendo un escudo equipado)\n - END para usar un objeto utilizable equipado\n - ENTER - recoger objeto\n" +
                 "F - Abrir / Cerrar el inventario\n - WASD para moverse\n" +
                 "Usando un mando, los botones A, RB, X, B and SELECT están designados para atacar, bloquear, usar objeto, recoger objeto y abrir / cerrar inventario respectivamente.";

        tutorial[0, DE] = "<color='#D358F7'>GRUNDLAGEN</color>\n\nDie Grundelemente für die Steuerung wie laufen und angreifen. Die Standard-Tastenbelegung ist:\n" +
                            " - STRG für Angriff\n - ALT für Blocken (mit Schild in linker Hand)\n - ENDE um den Gegenstand aus der Schnellwahl zu benutzen" +
                            "\n - ENTER - Gegenstand aufheben\nF - Inventar öffnen / schließen\n - WSAD zum bewegen\n" +
                            "Gamepad Steuerung A, RB, X, B und SELECT Tasten für Angreifen, Blocken, Ggst. benutzen, Ggst. aufheben und Inventar öffnen.";

        // Page 1 covers spellcasting. Long texts are split into concatenated literals only for
        // readability; the result is one string per slot.
        tutorial[1, ENG] = "<color='#D358F7'>SPELLCASTING</color>\n\nCasting mode is ON when you keep pressed the C (keyboard) or LB (controller) button. During casting mode you use the attack, pickup, interaction and use item. " +
                 "To use spells you need to equip runes, which is done in the inventory window by pressing the casting button and one of the 4 spell buttons. " +
                 "The strength of your spells depends on your spellpower. Be aware that stronger spells will require more mana to cast.";

        tutorial[1, PL] = "<color='#D358F7'>CZAROWANIE</color>\n\nTryb czarowania jest aktywny gdy trzymasz wciśnięty klawisz C (klawiatura) lub LB (pad). " +
                "Podczas tego trybu przyciski atakowania, podnoszenia, interakcji i aktywowania służą do rzucanai czarów. " +
                "Aby móc czarować należy założyć runy poprzez wejście do ekwipunku, włączenie trybu czarowania i wciśnięcie jednego z 4 przycisków.";

        tutorial[1, IT] = "<color='#D358F7'>INCANTARE</color>\n\nLancio di incantesimi è attivo quando tieni premuto il tasto C (tastiera) oppure LB (pad). " +
            "In questa modalità puoi incantare adoperando i tasti per attaccare, per prendere attrezzi, per interazione e per utilizzo di un attrezzo. " +
            "Per effettuare l’incantesimo ti devi equipaggiare con le pietre runiche. Lo puoi fare nella finestra degli attrezzi, premendo il tasto di lancio " +
            "insieme ad uno di 4 tasti di vari incanti. Il potere del lancio dipende dalla tua forza di incantesimo. " +
            "Stai attento perché lanci molto potenti consumano più potere di spirito (mana)";

        tutorial[1, RU] = "<color='#D358F7'>ВОШЕБСТВО</color>\n\nРежим заклятий включён, когда постоянно нажимаешь клавишу C (на клавиатуре) или LB (на консоли). В этом режиме "
                + " можно применять нападение, собирание, взаимодействие и использование предметов. Чтобы применить заклятия, нужно "
            + "оснастить руны, что осуществляется в окне запасов при помощи нажатия на клавишу заклятий режима волшебства и один из 4 клавиш"
            + " заклятий. Мощь Твоих заклятий зависит от величины силы заклятия. Помни, что мощнейшая сила потребует больше маны.";

        tutorial[1, NL] = "<color='#D358F7'>SPREUKWERPEN</color>\n\nSpreukwerp modus is AAN als je de C (keyboard) of LB (controller) knop ingedrukt houdt." +
             " Gedurende de spreuk-werp modus kan je aanvallen, oprapen, interageren en items gebruiken. " +
             "Om spreuken te kunnen gebruiken moet je uitgerust zijn met runen, dat doe je in het boedel-/inventaris-scherm door de spreuk-werp knop en één van de 4 spreukknoppen in te drukken." +
             " De sterkte van je spreuken is afhankelijk van je spreukenkracht. Let op, sterkere spreuken vereisen meer geestkracht om ze te kunnen werpen.";

        tutorial[1, ES] = "<color='#D358F7'>HECHIZOS</color>\n\nEl modo Conjurador se activa al dejar presionada la tecla C (teclado) o el botón LB (mando). " +
                "Durante el modo Conjurador, usa las teclas / botones de ataque, recoger, interactuar y usar ojeto. " +
                "Para usar hechizos, necesitas tener runas equipadas; lo puedes hacer en la ventana del inventario, pulsando uno de las 4 teclas / botones de hechizo sobre la runa. " +
                       "La potencia de tus hechizos depende de tu Potencia de hechizos. Recuerda que los hechizos más fuertes requieren más maná.";

        tutorial[1, DE] = "<color='#D358F7'>ZAUBEREI</color>\n\nDurch gedrückthalten der Taste C (Tastatur) bzw. LB (Gamepad), aktivierst Du das wirken von Zaubern. Drücke, während Du die Taste für Zauberei gedrückt hälst, zusätzlich die " +
                            "'Benutzen', 'Aufheben', 'Schnellwahl', oder 'Angreifen' taste, um den zugewiesenen Zauber zu wirken." +
                            " Um Zauber den Tasten zuzuweisen, gehe ins Inventar und halte, über der entsprechende Rune, die Zaubereitaste gedrückt und drücke dann die Taste die dem Zauber zugewiesen werden soll." +
                            " Die Stärke der Zauber hängt von Deiner Zauberkraft ab. Je stärker ein Zauber, desto mehr Magiepunkte verbraucht er.";

        // Page 2 covers equipment handling in the inventory window.
        tutorial[2, ENG] = "<color='#D358F7'>EQUIPMENT</color>\n\nBy pressing the SELECT or F buttons you can bring up the inventory window." +
                 "\nPressing the attack button will make you equip the highlighted item (for equipping spells check the Casting tutorial sign)." +
                 "\nPressing the pickup button will make you drop the item." +
                 "\nPressing the usable item button will let you switch to your equipped items. Pressing it again will let you browse your equipped spells.";

        tutorial[2, PL] = "<color='#D358F7'>EKWIPUNEK</color>\n\nWciskając przycisk SELECT lub klawisz F możesz otworzyć okno ekwipunku." +
                "\nWciśnięcie przycisku ataku pozwoli założyć podświetlony przedmiot (aby zakładać runy sprawdź  instrukcje CZAROWANIA)." +
                "\nWciśnięcie przycisku podnoszenia spowoduje upuszczenie zaznaczonego przedmiotu." +
                "\nWciśnięcie przycisku aktywowania pozwoli przełączyć się do okna założonych przedmiotów.";

        tutorial[2, IT] = "<color='#D358F7'>ATTREZZATURA</color>\n\nPremendo il tasto  SELECT oppure F puoi aprire la finestra degli attrezzi." +
                "\nPremi il tasto per attaccare che ti permette adoperare la funzione illuminata (consulta l’istruzione INCANTARE per sapere come equipaggiarsi con le pietre runiche)." +
                "\nQuando premi il tasto per prendere attrezzi, farai cadere l’oggetto selezionato." +
                "\nQuando premi il tasto per utilizzo di un attrezzo attivato, ti puoi collegare con la finestra degli attrezzi di cui ti sei equipaggiato.";

        tutorial[2, RU] = "<color='#D358F7'>ОСНАЩЕНИЕ</color>\n\nНажимая клавиши SELECT oили F, можно включить окно запасов."
                + "\nНажатие на клавиш нападения позволит оснастить обозначенную вещь (об оснащении заклятий можно прочитать в инструкции  ВОЛШЕБСТВО)."
                + "\nНажатие клавиша собирания позволит опустить вещь."
                + "\nНажатие клавиша полезной вещи переключит на коллекцию оснащенных вещей. А повторное нажатие этого же клавиша позволит просмотреть оснащённые заклятия.";

        tutorial[2, NL] = "<color='#D358F7'>UITRUSTING</color>\n\nOpen het inventaris-scherm door op de SELECT of F knop te drukken." +
                 "\nDruk op de aanvallen knop om jezelf uit te rusten met het item waar je muiscursor op staat (Om te zien hoe je jezelf uitrust met spreuken, zie het Spreukwerp handleidingsteken)." +
                 "\nDruk op de opraapknop om het item te laten vallen." +
                 "\nDruk op de bruikbare itemsknop om naar je uitgeruste items te gaan. Druk er nogmaals op om de spreuken te bekijken waar je mee bent uitgerust.";

        tutorial[2, ES] = "<color='#D358F7'>EQUIPAMIENTO</color>\n\nPulsando el SELECT o F puedes abrir el inventario." +
                  "\nPulsando el botón / tecla de ataque puedes equipar el objeto seleccionado (para equipar hechizos, revisa el tablero con el tutorial de Conjuros)." +
                  "\nPulsando el botón / tecla de recoger, tirarás el objeto." +
                  "\nPulsando el botón / tecla de objeto utilizable, te permitirá intercambiar con tus objetos equipados. Si lo pulsas de nuevo darás un vistazo a tus hechizos equipados.";

        tutorial[2, DE] = "<color='#D358F7'>AUSRÜSTUNG</color>\n\nDie Taste F (Tastatur) bzw. SELECT (Gamepad), öffnet das Inventar." +
                       "\nDie Taste 'Angriff', rüstet den markierten Gegenstand aus (Zauber ausrüsten wird auf einem weiteren Schild erklärt)." +
                       "\nDie Taste 'Aufheben' lässt den Gegenstand fallen." +
                       "\nDie Taste 'Schnellwahl' wechselt zu Deinen ausgerüsteten Gegenständen, ein erneutes Drücken, bringt Dich zur Zauberauswahl.";

        // Page 3 lists the attributes, each wrapped in its own color tag.
        tutorial[3, ENG] = "<color='#D358F7'>EXPERIENCE AND ATTRIBUTES</color>\n\nOn the bottom of the screen you can see your expreince bar. " +
                 "When enough experience is collected you will level up. " +
                 "Bringing up the inventory window will allow you to allocate 10 attribute points:" +
                 "\n - <color='#FA5858'>STRENGTH</color> increases damage dealt with weapons" +
                 "\n- <color='#9FF781'>AGILITY</color> rises critial hit chance" +
                 "\n - <color='#58D3F7'>INTELLIGENCE</color> increases spellpower" +
                 "\n - <color='#FA58AC'>CONSTITUTION</color> increases max health points" +
                 "\n - <color='#5858FA'>SPIRIT</color> increses max spirit power" +
                 "\nApart from these attributes you can see other information about your character:" +
                 "\n - SPELLPOWER determines the effectivness of spells" +
                 "\n - ARMOR decreases damage recieved" +
                 "\n - WEIGHT slows you down by 1% for each point" +
                 "\nShields do not add extra armor, instead (while blocking) they soak a flat amount of damage";

        tutorial[3, PL] = "<color='#D358F7'>DOŚWIADCZENIE I ATRYBUTY</color>\n\nU dołu ekranu widać pasek doświadczenia. " +
                                "Gdy bohater uzbiera dość punktów doświadczenia, zwiększy się jego poziom. " +
                                "Otwarcie okna ekwipunku pozwoli wtedy rozdać 10 punktów pomiędzy atrybuty:" +
                                "\n - <color='#FA5858'>SIŁA</color> zwiększa obrażenia zadawane bronią" +
                                "\n- <color='#9FF781'>ZWINNOŚć</color> Zwiększa szansę na krytyczne uderzenie" +
                                "\n - <color='#58D3F7'>INTELIGENCJA</color> zwiększa siłę czarów" +
                                "\n - <color='#FA58AC'>BUDOWA</color> zwiększa maksymalną ilość punktów życia" +
                                "\n - <color='#5858FA'>DUCH</color> zwiększa maksymalną ilość punktów ducha" +
                                "\nPoza tymi atrybutami zwróć uwagę na dodatkowe informacje o postaci:" +
                                "\n - SIŁA ZAKLĘć określa ogólną efektywnośc czarów" +
                                "\n - PANCERZ zmniejsza otrzymywane obrażenia" +
                                "\n - CIĘŻAR zmniejsza twoją szybkość o 1% za każdy punkt" +
                                "\nTarcze nie zwiększają wartości pancerza. Zamiast tego (podczas blokowania) wchłaniają stałą ilość obrażeń.";

        tutorial[3, IT] = "<color='#D358F7'>ESPERIENZA E ATTRIBUTI</color>\n\nGiù in fondo allo scherma vedi la barra di esperienza. " +
                            "Quando accumuli l’esperienza sufficiente, salirai di livello. " +
                            "A questo punto, aprendo la finestra degli attrezzi, potrai assegnare 10 punti di valore:" +
                            "\n - <color='#FA5858'>FORZA</color> maggiora le lesioni inflitte con le armi" +
                            "\n- <color='#9FF781'>AGILITÀ</color> aumenta la probabilità del colpo critico" +
                            "\n - <color='#58D3F7'>INTELLIGENZA</color> incrementa il potere d’incanto" +
                            "\n - <color='#FA58AC'>COSTITUZIONE</color> aumenta il numero massimo dei punti di vita" +
                            "\n - <color='#5858FA'>SPIRITO</color> aumenta il numero massimo dei punti di spirito" +
                            "\nA parte questi attributi, presta attenzione ad altre informazioni sul tuo personaggio:" +
                            "\n – POTERE DI INCANTO determina l’efficacia dell’incanto" +
                            "\n - CORAZZA riduce le lesioni ricevute" +
                            "\n – PESO diminuisce tua velocità di 1% per ogni punto" +
                            "\nScudi non aumentano il valore della corrazza, invece (bloccando) assorbono una costante quantità di lesioni.";

        tutorial[3, RU] = "<color='#D358F7'>ОПЫТ И СВОЙСТВА</color>\n\nВ нижней части экрана можно увидеть полосу опыта Твоего прохождения. Как только соберется достаточно опыта,"
                    + " Ты переходить на высший уровень. Включение окна запасов даёт 10 очков с дополнительными свойствами:" +
            "\n - <color='#FA5858'>СИЛА</color> увеличивает урон от оружия "
            + "\n- <color='#9FF781'>ЛОВКОСТЬ</color> подносит возможности нанести решающий удар " +
                      "\n - <color='#58D3F7'>РАЗУМ</color> увеличивает силу заклятия" +
                      "\n - <color='#FA58AC'>ТЕЛОСЛОЖЕНИЕ</color> увеличивает очки здоровьяmax health points" +
                      "\n - <color='#5858FA'>ДУХ</color> увеличивает силу духа" +
            "\nКроме этих свойств можно получить сведения о Твоём персонаже:"
            + "\n – СИЛА ЗАКЛЯТИЯ определяет результативность заклятий" +
            "\n - ДОСПЕХИ уменьшают полученный ущерб"
                      + "\n - НАГРУЗКА замедляет Тебя 1% за каждое очко" +
            "\nЩит не является дополнительным доспехом, вместо этого (во время блокировки) он принимает на себя постоянное количество урона";

        tutorial[3, NL] = "<color='#D358F7'>ERVARING EN ATTRIBUTEN</color>\n\nOnderaan het scherm staat de ervaringsbalk weergegeven. " +
                 "Bij het verkrijgen van genoeg ervaringspunten, ga je een niveau omhoog. " +
                 "Open vervolgens het uitrustings-scherm om 10 attributen punten toe te wijzen:" +
                 "\n - <color='#FA5858'>STERKTE</color> Verhoogt de schade die je met wapens kan verrichten" +
                 "\n- <color='#9FF781'>BEHENDIGHEID</color> Verhoogt je kans op een kritische slag" +
                 "\n - <color='#58D3F7'>INTELLIGENTIE</color>Verhoogt je spreukenkracht" +
                 "\n - <color='#FA58AC'>GESTEL</color> Verhoogt je maximale levenspunten" +
                 "\n - <color='#5858FA'>GEEST</color> Verhoogt je maximale geestkracht" +
                 "\nNaast deze attributen zie je ook andere informatie over je personage:" +
                 "\n - SPREUKENKRACHT bepaalt de effectiviteit van je spreuken" +
                 "\n - PANTSER vermindert het aantal schade dat je ontvangt" +
                 "\n - GEWICHT vertraagt je voor 1% per punt" +
                 "\nSchilden voegen geen pantser toe, ze vangen echter (terwijl je blokkeert) wel een gefixeerde hoeveelheid van de schade op";

        tutorial[3, ES] = "<color='#D358F7'>EXPERIENCIA Y ATRIBUTOS</color>\n\nEn la parte inferior de la pantalla se encuentra tu barra de experiencia. " +
                            "Con suficiente experiencia recolectada, subirás de nivel. " +
                            "Abre la ventana del inventario para asignar 10 puntos de atributo:" +
                            "\n - <color='#FA5858'>FUERZA</color> aumenta el daño hecho con armas" +
                            "\n- <color='#9FF781'>AGILIDAD</color> incrementa la probabilidad de dar un golpe crítico" +
                            "\n - <color='#58D3F7'>INTELIGENCIA</color> aumenta el Poder de hechizo" +
                            "\n - <color='#FA58AC'>COMPLEXIÓN</color> incrementa la cantidad máxima de salud" +
                            "\n - <color='#5858FA'>MAGIA</color> aumenta la cantidad máxima de Maná" +
                            "\nAdemás de estos atributos, también puedes observar información relacionada con tu personaje:" +
                            "\n - PODER DE HECHIZO determina la efectividad de los hechizos" +
                            "\n - ARMADURA disminuye el daño recibido" +
                            "\n - PESO ralentiza tu movimiento en 1% por cada punto" +
                            "\nLos escudos no añaden puntos de armadura, en cambio (cuando se está bloqueando), absorben una cantidad fija de daño.";

        tutorial[3, DE] = "<color='#D358F7'>ERFAHRUNGSPUNKTE UND ATTRIBUTE</color>\n\nAuf dem unteren Bildschirmrand befindet sich die Erfahrungspunkteleiste." +
                        " Sobald die Leiste voll ist, steigst Du eine Stufe auf. Nach einem Stufenaufstieg, kannst Du , durch Aufrufen des Inventars, 10 Fähigkeitspunkte verteilen:" +
                        "\n - <color='#FA5858'>STÄRKE</color> erhöht den mit Waffen zugefügten Schaden" +
                            "\n- <color='#9FF781'>GESCHICKLICHKEIT</color> erhöht die kritische Trefferchance" +
                            "\n - <color='#58D3F7'>INTELLIGENZ</color> erhöht Deine Zauberkraft" +
                            "\n - <color='#FA58AC'>GESUNDHEIT</color> erhöht Deine maximalen Lebenspunkte" +
                            "\n - <color='#5858FA'>GEIST</color> erhöht Deine maximalen Magiepunkte" +
                        "\nAbgesehen von diesen Attributen, gibt es noch weitere Werte:" +
                        "\n - ZAUBERKRAFT bestimmt wie wirksam ein Zauber ist" +
                        "\n - RÜSTUNG mindert erhaltenen Schaden" +
                        "\n - GEWICHT verlangsamt dich um 1% pro Punkt" +
            "\nSchilde reduzieren den erhalten Schaden (bei gedrückter 'Blocken' Taste)";

        // Page 4 is the last tutorial page, since the array's first dimension is 5.
        tutorial[4, ENG] = "<color='#D358F7'>DEATH</color>\n\nThis game is meant to be hard" +
                 " - enemies might often appear overwhelming. " +
                 "You have only 1 life and when your HP drops to zero you die irreversibly and will have to start again in a new dungeon.";

        tutorial[4, PL] = "<color='#D358F7'>ŚMIERć</color>\n\nTa gra ma być trudna" +
                " - wyzwania mogą się czasem wydawać niemożliwe do pokonania. " +
                "Bohater ma tylko jedno życie, więc gdy punkty życia spadną do zera umiera i będziesz zmuszony zacząć grę od początku, w nowym lochu.";

        tutorial[4, IT] = "<color='#D358F7'>MORTE</color>\n\nQuesto gioco è destinato ad essere difficile. " +
            "Le sfide possono sembrare impossibili da affrontare. " +
            "Hai una vita sola perciò, quando perdi tutti i punti di vita, sei morto e devi ricominciare il gioco da capo in un altra prigione.";

        tutorial[4, RU] = "<color='#D358F7'>СМЕРТЬ</color>\n\nЭта игра по своей сути является жёсткой"
                    + " – враги часто кажутся непреодолимыми. У Тебя только 1 жизнь, и когда уровень здоровья доходит до нуля, Ты бесповоротно" +
            " умираешь и надо будет начать игру с самого начала в новой темнице.";

        tutorial[4, NL] = "<color='#D358F7'>DOOD</color>\n\nDit spel is bedoelt om moeilijk te zijn" +
                 " - vijanden lijken vaak overweldigend te zijn. " +
                 "Je heb maar één leven en zodra je aantal levenspunten nul bereikt ga je onomkeerbaar dood, en moet opnieuw in een nieuwe dungeon beginnen.";

        tutorial[4, ES] = "<color='#D358F7'>MUERTE</color>\n\nEste juego se diseñó para ser difícil" +
                " - de forma repentina, enemigos muy fuertes pueden aparecer. " +
                "Sólo tienes 1 vida y si tu Salud llega a 0, morirás irreparablemente y tendrás que empezar de nuevo en una nueva mazmorra.";

        tutorial[4, DE] = "<color='#D358F7'>TOD</color>\n\nDieses Spiel soll schwer sein!" +
                        " Monster werden Dich überwältigen, Fallen deine Reise erschweren, Bossgegner dein weiterkommen hindern. " +
            "Du hast nur ein Leben, stirbst Du, musst Du von vorne anfangen!";

        //ENCHANTMENT
        enchantingtGeneralInstructions[ENG] = "<color='#D358F7'>BREAK DOWN</color> - Select an item to be broken down in order to get it's enchantment. " +
            "The item will be lost, but you will be able to place the aquired enchantment on any equipment." +
                        "\n<color='#D358F7'>ENCHANT</color> - Place an enchantment on any equipment. BEWARE: the new enchantment will replace any existing enchantment." +
                        "\n<color='#D358F7'>EXIT</color> - Exit the enchanting menu.";

        // Each language's general enchanting instructions mark the three menu actions with the
        // same color tag as the other languages.
        enchantingtGeneralInstructions[PL] = "<color='#D358F7'>ROZŁÓŻ</color> - Wybierz przedmiot, który zostanie rozłożony w celu uzyskania jego zaklęcia." +
                                " Przedmiot zostanie utracony, ale będziesz mógł przenieść jego bonusy na dowolny inny.\n<color='#D358F7'>ZAKLNIJ</color>" +
            " - Nałóż zaklęcie na ekwipunek. UWAŻAJ: Nowe premie nadpiszą wszelkie istniejące na przedmiocie.\n<color='#D358F7'>WYJDŹ</color>" +
            " - Opuść menu zaklinania.";

        enchantingtGeneralInstructions[IT] = "<color='#D358F7'>ROTTURA</color> - Scegli un’attrezzo da rompere per procurarsi il suo incantesimo." +
            " L’attrezzo sarà perso, però potrai collocare l’incantesimo acquisito in qualsiasi altro attrezzo." +
            "\n<color='#D358F7'>INCANTARE</color> - Colloca l’incantesimo acquisito in un’altro attrezzo. ATTENZIONE: l’incantesimo nouvo rimpiazzerà quello preesistente." +
            "\n<color='#D358F7'>USCITA</color> - Esci dal menu dell’incantare.";

        enchantingtGeneralInstructions[RU] = "<color='#D358F7'>СОКРУШИТЬ</color> - Выберает вещь, которую надо сокрушить, чтобы получить ее колдовство." +
            " Вещь исчезнет, но полученная от нее магическое заклятие может быть использована на любом снаряжении." +
            "\n<color='#D358F7'>МАГИЯ</color> - Использует магию на любом снаряжении.СТЕРЕГИСЬ: новое заклятие заменяет старое." +
            "\n < color = '#D358F7' > ВЫХОД </ color > -Выход из меню магичных заклятий.";

        enchantingtGeneralInstructions[NL] = "<color='#D358F7'>DEMONTAGE</color> - Selecteer een stuk uitrusting die je wil demonteren om de betovering ervan te krijgen." +
            " het stuk uitrusting zal verloren gaan en de betovering kan je op een ander stuk uitrusting plaatsen." +
            "\n<color='#D358F7'>BETOVER</color> - Plaats een betovering op een stuk uitrusting. LET OP: de nieuwe betovering overschrijft elke al bestaande betovering op het stuk uitrusting." +
            "\n<color='#D358F7'>BEËINDIG</color> - Verlaat het betoveringen menu.";

        enchantingtGeneralInstructions[ES] = "<color='#D358F7'>DESCOMPONER</color> - Selecciona un objeto para descomponer y así obtener el encantamiento que tenía." +
                                            " El objeto se perderá, pero podrás utilizar el encantamiento en cualquier otra pieza de equipo." +
                                        "\n<color='#D358F7'>ENCANTAR</color> - Asigna un encantamiento en una pieza de equipo. CUIDADO: el nuevo encantamiento reemplazará al encantamiento anterior." +
                                        "\n<color='#D358F7'>SALIR</color> - Salir del menú de encantamiento.";

        enchantingtGeneralInstructions[DE] = "<color='#D358F7'>ZERLEGEN</color> - Wähle einen Gegenstand, den Du zerlegen willst, um die Verzauberung abzuspalten." +
            " Der Gegenstand zerbricht, Du kannst jedoch die erhaltene Verzauberung auf einen neuen anwenden." +
            "\n<color='#D358F7'>VERZAUBERN</color> - Füge einem Ausrüstungsgegenstand eine Verzauberung hinzu. " +
            "ACHTUNG: es ist nur eine Verzauberung pro Gegenstand möglich, ist der Ggst. bereits verzaubert, ersetzt die neue die alte." +
            "\n<color='#D358F7'>BEENDEN</color> - Schließt das Verzaubern Menü.";


        // Break-down instructions, built by concatenation like the tutorial pages, with key names
        // in a second color.
        enchantingtBreakDownInstructions[ENG] = "<color='#D358F7'>BREAK DOWN</color>\nUse <color='#5858FA'>movement keys</color> to highlight an item to be broken down in order to get it's enchantment." +
                     "\nPress the <color='#5858FA'>Attack</color> button to break down the selected item. The item will be lost and a scroll with the enchant will be created." +
                     "\nPress the <color='#5858FA'>Pickup</color> button to cancel.";

        enchantingtBreakDownInstructions[PL] = "<color='#D358F7'>ROZŁÓŻ</color>\nUzyj <color='#5858FA'>klawiszy ruchu</color> do podświetlenia przedmiotu, który chcesz rozłożyć w celu zdobycia jego zaklęcia." +
            "\nWciśnij przycisk<color='#5858FA'>Ataku</color> by rozłożyć przedmiot. Zostanie on utracony, a w zamian uzyskasz zwój z zaklęciem." +
            "\nEciśnij klawisz <color='#5858FA'>Podnoszenia</color> aby anulować.";

        enchantingtBreakDownInstructions[IT] = "<color='#D358F7'>ROTTURA</color>\nUse <color='#5858FA'>tasti di movimento</color> per evidenziare l’attrezzo selezionato da rompere allo scopo di procurarsi il suo incantesimo." +
                     "\nPremi il tasto <color='#5858FA'>Attack</color> per rompere l’attrezzo selezionato. L’attrezzo sparirà e contemporaneamente il rotolo contenente l’incantesimo sarà creato." +
                     "\nPremi il tasto <color='#5858FA'>raccolta</color> per cancellare.";

        enchantingtBreakDownInstructions[RU] = "<color='#D358F7'>СОКРУШИТЬ</color>\nUse <color='#5858FA'> клавиши со срелками для движени</color> обозначить вещь, которую надо сокрушить, чтобы получить магическое заклятие." +
                     "\nНажать the < color = '#5858FA' > АТАКА </ color > клавиш, предназначенный для сокрушения выбранной вещи.Вещь исчезнет и появится свиток с заклятием." +
                     "\nPress the < color = '#5858FA' > ПОДНЕСИ </ color > клавиш для отмены.";

        enchantingtBreakDownInstructions[NL] = "<color='#D358F7'>DEMONTAGE</color>\nGebruik de <color='#5858FA'>Bewegingsknoppen</color> om een item te selecteren die je wil afbreken om de betovering te krijgen." +
                     "\nGebruik de <color='#5858FA'>Aanvallen</color> knop om de geselecteerde item af te breken. Het stuk uitrusting zal verloren gaan en je zal een rol met de betovering ontvangen." +
                     "\nGebruik de <color='#5858FA'>Oprapen</color> knop om te annuleren.";

        enchantingtBreakDownInstructions[ES] = "<color='#D358F7'>DESCOMPONER</color>\nUsa <color='#5858FA'>teclas de movimiento</color> para seleccionar un objeto para descomponer y quitar su encantamiento." +
                     "\nPulsa el botón de <color='#5858FA'>Ataque</color> para descomponer el objeto seleccionado. El objeto se perderá y se creará un pergamino con el encantamiento." +
                     "\nPulsa el botón de <color='#5858FA'>Recoger</color> para cancelar.";

        enchantingtBreakDownInstructions[DE] = "<color='#D358F7'>ZERLEGEN</color>\nBenutze <color='#5858FA'>die Richtungstasten</color> , um einen Gegenstand zu Markieren, dessen Verzauberung Du erlangen möchtest." +
                     "\nDrücke <color='#5858FA'>Angriff</color> , um den markierten Gegenstand zu zerlegen. Der Ggst. zerbricht und Du erhälst eine Schriftrolle mit der Verzauberung." +
                     "\nDrücke <color='#5858FA'>Aufheben</color> , um abzubrechen.";

        // First step of the enchant flow, where the player picks an enchantment.
        enchantingtEnchantInstructions1[ENG] = "<color='#D358F7'>ENCHANT</color>\nYouse movement keys to highlight an enchantment and press the <color='#5858FA'>Attack</color> to confirm.\nPress the Pickup button to cancel.";

        enchantingtEnchantInstructions1[PL] = "<color='#D358F7'>ZAKLNIJ</color>\nUżyj klawiszy ruchu by podświetlić zaklęcie i wciśnij klawisz <color='#5858FA'>Ataku</color> by potwierdzić.\nUżyj klawisza Podnoszenia by anulować.";
        enchantingtEnchantInstructions1[IT] = "<color='#D358F7'> INCANTARE </color>\nUtilizza i tasti di movimento per evidenziare l’ incantesimo e premi <color='#5858FA'>Attack</color> per confermare.\nPremi il tasto di raccolta per cancellare.";
        enchantingtEnchantInstructions1[RU] = "<color='#D358F7'>МАГИЧЕСКОЕ ЗАКЛЯТИЕ</color>\nYouse клавиши со стрелками для движения и обозначения магического заклятия и нажать < color = '#5858FA' > АТАКА </ color > to confirm.\nPress the Pickup клавиш, чтобы отменить.";
        enchantingtEnchantInstructions1[NL] = "<color='#D358F7'>BETOVER</color>\nGebruik de bewegingsknoppen om een betovering te selecteren en druk op de <color='#5858FA'>Aanvallen</color> knop om te bevestigen.\nGebruik de Oprapen knop om te annuleren.";
        enchantingtEnchantInstructions1[ES] = "<color='#D358F7'>ENCANTAR</color>\nUsa las teclas de movimiento para seleccionar un encantamiento y presiona el botón de <color='#5858FA'>Atacar</color> para confirmar.\nPulsa el botón de Recoger para cancelar.";

        enchantingtEnchantInstructions1[DE] = "<color='#D358F7'>VERZAUBERN</color>\n Benutze die Richtungstasten um eine Verzauberung zu Markieren. Drücke <color='#5858FA'>Angreifen</color> um zu bestätigen.\nDrücke 'Aufheben' um abzubrechen.";


        // Second step of the enchant flow, where the player picks the item to receive the
        // enchantment.
        enchantingtEnchantInstructions2[ENG] = "<color='#D358F7'>ENCHANT</color>\nNow select the item you want to enchant and press the <color='#5858FA'>Attack</color>. WARNING: All the current bonuses of the equipment will be lost and replaced with the enchantment.\nPress the Pickup button to cancel.";


        enchantingtEnchantInstructions2[PL] = "<color='#D358F7'>ZAKLNIJ</color>\nTeraz wybierz przedmiot, ktory chcesz zakląć i wciśnij przycisk <color='#5858FA'>Ataku</color>. UWAGA: Wszystkie premie przedmiotu zostaną utracone i zastąpione premiami zaklęcia.\nWciśnij przycisk Podnoszenia by anulować.";
        enchantingtEnchantInstructions2[IT] = "<color='#D358F7'> INCANTARE </color>\nAdesso seleziona l’attrezzo in cui vuoi collocare l’incantesimo e premi <color='#5858FA'>attacco</color>. AVVERTIMENTO: tutto il corrente valore dell’attrezzo sarà perso e rimpiazzato dll’incantesimo.\nPremi il tasto di raccolta per cancellare.";
        enchantingtEnchantInstructions2[RU] = "<color='#D358F7'> МАГИЧЕСКОЕ ЗАКЛЯТИЕ </color>\nТеперь выбери вещь, которую хочешь заколдовать и нажми на < color = '#5858FA' > АТАКА </ color >. ЗАМЕЧАНИЕ: все собранные бонусы данного снаряжения аннулируются и заменяются магичным заклятием.\nНажми клавиш, чтобы отменить.";
        enchantingtEnchantInstructions2[NL] = "<color='#D358F7'>BETOVER</color>\nSelecteer nu een stuk uitrusting om te betoveren en druk op de <color='#5858FA'>Aanvallen</color> knop. LET OP: Alle huidige bonussen van het stuk uitrusting zullen verloren gaan en vervangen worden met de nieuwe betovering.\nDruk op de Oprapen knop om te annuleren.";
        enchantingtEnchantInstructions2[ES] = "<color='#D358F7'>ENCANTAR</color>\nAhora selecciona el objeto que quieres encantar y pulsa el botón de <color='#5858FA'>Atacar</color>. ADVERTENCIA: Todos los beneficios de la pieza de equipo seleccionado se perderán y  serán reemplazados por el encantamiento.\nPulsa el botón de Recoger para cancelar.";
        enchantingtEnchantInstructions2[DE] = "<color='#D358F7'>VERZAUBERN</color>\nWähle nun den Gegenstand den Du verzaubern möchtest und drücke <color='#5858FA'>Angreifen</color>. WARNUNG: Alle evtl. derzeitig vorhandenen Verbesserungen werden entfernt und durch die neue Verzauberung ersetzt.\nDrücke die 'Aufheben' Taste, um abzubrechen.";


        //DEATH SCREEN
        congratulations[ENG] = "Congratulations"; congratulations[PL] = "Gratulacje"; congratulations[IT] = "Congratulazioni"; congratulations[RU] = "поздравления"; congratulations[NL] = "Gefeliciteerd"; congratulations[ES] = "Felicidades"; congratulations[DE] = "Gratulation!";
        // Death-screen text, kept separate from the HUD's youDied array.
        playerDied[ENG] = "You died"; playerDied[PL] = "Nie żyjesz"; playerDied[IT] = "Sei morto"; playerDied[RU] = "ты умер"; playerDied[NL] = "Je ging dood"; playerDied[ES] = "Moriste"; playerDied[DE] = "Du bist gestorben!";

        // One row per world, all seven languages on each line.
        worldNames[0, ENG] = "Underground"; worldNames[0, PL] = "Podziemia"; worldNames[0, IT] = "Sotterraneo"; worldNames[0, RU] = "подземелье"; worldNames[0, NL] = "Onderaards"; worldNames[0, ES] = "Bajo Tierra"; worldNames[0, DE] = "Der Untergrund";
        worldNames[1, ENG] = "The Castle"; worldNames[1, PL] = "Zamek"; worldNames[1, IT] = "Castello"; worldNames[1, RU] = "замок"; worldNames[1, NL] = "Het Kasteel"; worldNames[1, ES] = "El Castillo"; worldNames[1, DE] = "Das Schloss";
        worldNames[2, ENG] = "Forest of Frogs"; worldNames[2, PL] = "Żabi Las"; worldNames[2, IT] = "Foresta di rane"; worldNames[2, RU] = "лягушачий лес"; worldNames[2, NL] = "Kikkerbos"; worldNames[2, ES] = "Bosque de Ranas"; worldNames[2, DE] = "Der Froschwald";
        worldNames[3, ENG] = "Grey Marsh"; worldNames[3, PL] = "Szare Moczary"; worldNames[3, IT] = "Palude grigia"; worldNames[3, RU] = "Серые Болота"; worldNames[3, NL] = "Grijze Moeras"; worldNames[3, ES] = "Pantano Gris"; worldNames[3, DE] = "Der Graue Sumpf";
        // Prompt text on the death screen.
        pressStart[ENG] = "Press Start"; pressStart[PL] = "Naciśnij Start"; pressStart[IT] = "Premi Start"; pressStart[RU] = "нажми начало игры"; pressStart[NL] = "Druk op Start"; pressStart[ES] = "Pulsa Start"; pressStart[DE] = "Drücke Start";

        //MENU
        language[ENG] = "English"; language[PL] = "Polski"; language[IT] = "Italiano"; language[RU] = "Русский"; language[NL] = "Nederlands"; language[ES] = "Español"; language[DE] = "Deutsch";
        // Row 0 of gameMode is the normal mode label and row 1 the colorless mode label.
        gameMode[0, ENG] = "Normal mode"; gameMode[0, PL] = "Tryb normalny"; gameMode[0, IT] = "Modalità normale"; gameMode[0, RU] = "нормальный режим"; gameMode[0, NL] = "Normaal mode"; gameMode[0, ES] = "Modo normal"; gameMode[0, DE] = "Standart Modus";
        gameMode[1, ENG] = "Colorless"; gameMode[1, PL] = "Bez kolorów"; gameMode[1, IT] = "Senza colori"; gameMode[1, RU] = "для дальтоников"; gameMode[1, NL] = "Kleurenblind"; gameMode[1, ES] = "Daltónico"; gameMode[1, DE] = "Keine Waffenboni";
        // Main menu button labels, one array per button.
        newGameText[ENG] = "Start Game"; newGameText[PL] = "Rozpocznij Grę"; newGameText[IT] = "Inizia gioco"; newGameText[RU] = "начало игры"; newGameText[NL] = "Start Spel"; newGameText[ES] = "Comenzar"; newGameText[DE] = "Spielstart";
        musicVolumeText[ENG] = "Music Volume"; musicVolumeText[PL] = "Głośność Muzyki"; musicVolumeText[IT] = "Volume di musica"; musicVolumeText[RU] = "громкость музыки"; musicVolumeText[NL] = "Muziek Volume"; musicVolumeText[ES] = "Volumen de la música"; musicVolumeText[DE] = "Musik";
        soundVolumeText[ENG] = "Sound Volume"; soundVolumeText[PL] = "Głośność Dźwięku"; soundVolumeText[IT] = "Volume di suono"; soundVolumeText[RU] = "громкость"; soundVolumeText[NL] = "Geluidsvolume"; soundVolumeText[ES] = "Volumen de los sonidos"; soundVolumeText[DE] = "Soundeffekte";
        exitButtonText[ENG] = "Exit"; exitButtonText[PL] = "Wyjdź"; exitButtonText[IT] = "Esci"; exitButtonText[RU] = "выход"; exitButtonText[NL] = "Beëindig"; exitButtonText[ES] = "Salir"; exitButtonText[DE] = "Beenden";
        creditsButtonText[ENG] = "Credits"; creditsButtonText[PL] = "Uznania"; creditsButtonText[IT] = "Meriti"; creditsButtonText[RU] = "кредиты"; creditsButtonText[NL] = "Credits"; creditsButtonText[ES] = "Creditos"; creditsButtonText[DE] = "Credits";
        deleteSaveStateButtonText[ENG] = "Delete save state"; deleteSaveStateButtonText[PL] = "Usuń zapisany stan"; deleteSaveStateButtonText[IT] = "Elimina stato salvato"; deleteSaveStateButtonText[RU] = "удалить записать состояние"; deleteSaveStateButtonText[NL] = "Verwijderen gegevens"; deleteSaveStateButtonText[ES] = "Eliminar datos guardados"; deleteSaveStateButtonText[DE] = "Speicherstand löschen";

        saveAndExitButtonText[ENG] = "Save and exit"; saveAndExitButtonText[PL] = "Zapisz i wyjdź"; saveAndExitButtonText[IT] = "Salva e esci"; saveAndExitButtonText[RU] = "Сохранить и выйти"; saveAndExitButtonText[NL] = "Opslaan en uitgaan"; saveAndExitButtonText[ES] = "Guardar y Salir"; saveAndExitButtonText[DE] = "Speichern und beenden";

        welcome[ENG] = "Welcome"; welcome[PL] = "Witaj"; welcome[IT] = "Benvenuto"; welcome[RU] = "Здравствуйте"; welcome[NL] = "Welkom"; welcome[DE] = "Willkommen";
        optionsButton[ENG] = "Options"; optionsButton[PL] = "Opcje"; optionsButton[IT] = "Opzioni"; optionsButton[RU] = "настройки"; optionsButton[NL] = "Opties"; optionsButton[ES] = "Opciones"; optionsButton[DE] = "Einstellungen";
        interactWith[ENG] = "Interact with"; interactWith[PL] = "Interakcja z"; interactWith[IT] = "Interagire con"; interactWith[RU] = "взаимодействие ot"; interactWith[NL] = "Op elkaar inwerken van"; interactWith[ES] = "Interactuar con"; interactWith[DE] = "Interagieren mit";
        creditsProgramming[ENG] = "Programming"; creditsProgramming[PL] = "Programowanie"; creditsProgramming[IT] = "Programmazione"; creditsProgramming[RU] = "программирование"; creditsProgramming[NL] = "Programmering"; creditsProgramming[ES] = "Programación"; creditsProgramming[DE] = "Programmierung";
        creditsGraphics[ENG] = "Graphics"; creditsGraphics[PL] = "Grafika"; creditsGraphics[IT] = "Grafica"; creditsGraphics[RU] = "графика"; creditsGraphics[NL] = "Grafische kunst"; creditsGraphics[ES] = "Gráficos"; creditsGraphics[DE] = "Grafik";
        creditsMusic[ENG] = "Music"; creditsMusic[PL] = "Muzyka"; creditsMusic[IT] = "Musica"; creditsMusic[RU] = "музыка"; creditsMusic[NL] = "Muziek"; creditsMusic[ES] = "Música"; creditsMusic[DE] = "Musik";
        creditsSoundEffects[ENG] = "Sound effects"; creditsSoundEffects[PL] = "Dźwięki"; creditsSoundEffects[IT] = "Effetti sonori"; creditsSoundEffects[RU] = "музыкальные эффекты"; creditsSoundEffects[NL] = "Geluidseffects"; creditsSoundEffects[ES] = "Efectos de sonido"; creditsSoundEffects[DE] = "Soundeffekte";
        creditsTesting[ENG] = "Testing"; creditsTesting[PL] = "Testowanie"; creditsTesting[IT] = "Test"; creditsTesting[RU] = "проверка"; creditsTesting[NL] = "Testen"; creditsTesting[ES] = "Pruebas"; creditsTesting[DE] = "Spieltester";
        creditsThanks[ENG] = "Special thanks"; creditsThanks[PL] = "Podziękowania"; creditsThanks[IT] = "Ringraziamento"; creditsThanks[RU] = "отдельная благодарность"; creditsThanks[NL] = "Speciale dank aan"; creditsThanks[ES] = "Agradecimientos especiales"; creditsThanks[DE] = "Besonderen Dank an";
        creditsBack[ENG] = "Press Cancel to go back"; creditsBack[PL] = "Wciśnij przycisk Anuluj by wrócić"; creditsBack[IT] = "Premi Anulla per ritornare"; creditsBack[RU] = "Нажми Отменить, чтобы вернуться"; creditsBack[NL] = "Druk op Cancel om terug te gaan"; creditsBack[ES] = "Pulsa Cancelar para regresar"; creditsBack[DE] = "Drücke abbrechen um zurückzukehren";
        breakDownButtonText[ENG] = "Break down"; breakDownButtonText[PL] = "Rozłóż"; breakDownButtonText[IT] = "Decostruìsci"; breakDownButtonText[RU] = "распространять"; breakDownButtonText[NL] = "Verdelen"; breakDownButtonText[ES] = "Descomponer"; breakDownButtonText[DE] = "Zerlegen";
        enchantButtonText[ENG] = "Enchant"; enchantButtonText[PL] = "Zaklnij"; enchantButtonText[IT] = "Incanta"; enchantButtonText[RU] = "заклинание"; enchantButtonText[NL] = "Betoveren"; enchantButtonText[ES] = "Encantar"; enchantButtonText[DE] = "Verzaubern";

        // The array initializer stores references to the arrays filled above, not copies. Its
        // order defines the mapping from equipmentCategory values to words.
        equipmentCategories = new string[][] { sword, hammer, dagger, axe, pike, bow, mace, robe, chainmail, leather, cloth, plate, wooden, steel, energy };
        // Its order, helm first and orb last, defines the mapping from equipmentType values to
        // words, and its length of 8 is the bound checked during name building.
        equipmentTypes = new string[][] { helm, hood, shirt, cuirass, hands, boots, shield, orb };
        // Collects the body-part labels in slot order, head first and usable last.
        bodyParts = new string[][] { head, body, weapon, offhand, gloves, legs, usable };
    }


    /// <summary>
    /// Adds enchantment words to equipment.itemName and sets equipment.enchantment.name to match,
    /// then colors the name. The damage, armor and block prefixes always apply when their flags are
    /// set. After that, exactly one of the following applies, checked in order: legendary, a named
    /// attribute pair, the generic word, or single-attribute suffixes. Every path ends in
    /// SetItemNameColor. The method writes into equipment.enchantment without a null check, so the
    /// equipment must already carry an enchantment object.
    /// </summary>
    public void AddEnchantmentToItemName(Equipment equipment)
    {
        // The flag is set before any change so the tooltip builders, which call this only while
        // the flag is false, never add the words twice to the same item.
        equipment.enchantedAddedToName = true;
        // Cached index into the language arrays. Some branches below index with
        // (int)currentLanguage instead, which gives the same value.
        int langID = (int)currentLanguage;

        // The three bonus-flag checks are separate ifs, so they stack. Each one prepends, so the
        // last one applied ends up leftmost. With both damage and armor flags, "Sword" becomes
        // "Hardened Damaging Sword", and enchantment.name keeps only the last word set,
        // "Hardened".
        if (equipment.grantsBonusDamage)
        {
            if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                // Polish adjectives need an ending that agrees with the noun. The ending is taken
                // from the last character of the name as it stands at this point, before the
                // prefix is added.
                equipment.itemName = this.damaging[(int)currentLanguage] + getPolishLastLetterForWord(equipment.itemName) + " " + equipment.itemName;
                // itemName has already changed on the line above, but because the old name still
                // ends the new string, its last character, and so the chosen ending, is the same.
                equipment.enchantment.name = this.damaging[(int)currentLanguage] + getPolishLastLetterForWord(equipment.itemName);
            }
            else
            {
                // In all other languages the prefix word is used as it is, with one space before
                // the existing name.
                equipment.itemName = this.damaging[(int)currentLanguage] + " " + equipment.itemName;
                equipment.enchantment.name = this.damaging[(int)currentLanguage];
            }

        }
        // Armor bonus prefix, applied after and therefore to the left of any damage prefix.
        if (equipment.grantsBonusArmor)
        {
            if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.hardened[(int)currentLanguage] + getPolishLastLetterForWord(equipment.itemName) + " " + equipment.itemName;
                equipment.enchantment.name = this.hardened[(int)currentLanguage] + getPolishLastLetterForWord(equipment.itemName);
            }
            else
            {
                equipment.itemName = this.hardened[(int)currentLanguage] + " " + equipment.itemName;
                equipment.enchantment.name = this.hardened[(int)currentLanguage];
            }
        }
        // Block bonus prefix, applied last of the three and therefore leftmost of them.
        if (equipment.grantsBonusBlock)
        {
            if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.strengthened[(int)currentLanguage] + getPolishLastLetterForWord(equipment.itemName) + " " + equipment.itemName;
                equipment.enchantment.name = this.strengthened[(int)currentLanguage] + getPolishLastLetterForWord(equipment.itemName);
            }
            else
            {
                equipment.itemName = this.strengthened[(int)currentLanguage] + " " + equipment.itemName;
                equipment.enchantment.name = this.strengthened[(int)currentLanguage];
            }

        }

        // Three or more attribute bonuses make the item legendary. This branch returns early, so
        // the named pairs and single suffixes never apply to such items, while any damage, armor
        // and block prefixes added above stay in place.
        if (equipment.attrBonusesCounter > 2)
        {
            if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.legendary[(int)currentLanguage] + getPolishLastLetterForWord(equipment.itemName) + " " + equipment.itemName;
                equipment.enchantment.name = this.legendary[(int)currentLanguage] + getPolishLastLetterForWord(equipment.itemName);

            }
            else
            {
                equipment.itemName = this.legendary[(int)currentLanguage] + " " + equipment.itemName;
                equipment.enchantment.name = this.legendary[(int)currentLanguage];
            }

            // The color is applied here because of the early return. With attrBonusesCounter 3,
            // SetItemNameColor uses the last entry of itemNameColorLevels.
            this.SetItemNameColor(equipment);

            return;
        }

        // The ten pair checks from here to the monk check cover every pairing of agility,
        // strength, intelligence, max HP and spirit. They run in a fixed order, so with three
        // positive attributes and a counter of 2 or less the first matching pair wins. Agility
        // with strength and intelligence, for example, gives the Berserker name.
        if (equipment.bonusAgility > 0 && equipment.bonusStrength > 0)
        {
            // Outside Polish, the pair word goes in front: "Sword" with agility and strength
            // becomes "Berserker's Sword" in English.
            if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.enchantmentBerserk[langID] + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentBerserk[(int)currentLanguage];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                // The else-if condition is always true when reached, because it is the exact
                // opposite of the first test. Polish puts the genitive noun after the item, as in
                // "Miecz Berserkera", and no ending letter is needed.
                equipment.itemName = equipment.itemName + " " + this.enchantmentBerserk[langID];
                equipment.enchantment.name = this.enchantmentBerserk[(int)currentLanguage];
            }

            this.SetItemNameColor(equipment);
            return;
        }

        // Agility with intelligence gives the Cunning name.
        if (equipment.bonusAgility > 0 && equipment.bonusInt > 0)
        {
            if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.enchantmentCunning[langID] + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentCunning[(int)currentLanguage];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = equipment.itemName + " " + this.enchantmentCunning[langID];
                equipment.enchantment.name = this.enchantmentCunning[(int)currentLanguage];
            }

            this.SetItemNameColor(equipment);
            return;
        }

        // Agility with max HP gives the Monkey name.
        if (equipment.bonusAgility > 0 && equipment.bonusMaxHp > 0)
        {
            if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.enchantmentMonkey[langID] + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentMonkey[(int)currentLanguage];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = equipment.itemName + " " + this.enchantmentMonkey[langID];
                equipment.enchantment.name = this.enchantmentMonkey[(int)currentLanguage];
            }

            this.SetItemNameColor(equipment);
            return;
        }

        // Agility with spirit gives the Eagle name.
        if (equipment.bonusAgility > 0 && equipment.bonusSpirit > 0)
        {
            if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.enchantmentEagle[langID] + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentEagle[(int)currentLanguage];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = equipment.itemName + " " + this.enchantmentEagle[langID];
                equipment.enchantment.name = this.enchantmentEagle[(int)currentLanguage];
            }

            this.SetItemNameColor(equipment);
            return;
        }

        // Strength with intelligence gives the Battlemage name. It is only reached when agility is
        // not positive together with either of them.
        if (equipment.bonusStrength > 0 && equipment.bonusInt > 0)
        {
            if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.enchantmentBattlemage[langID] + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentBattlemage[(int)currentLanguage];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = equipment.itemName + " " + this.enchantmentBattlemage[langID];
                equipment.enchantment.name = this.enchantmentBattlemage[(int)currentLanguage];
            }

            this.SetItemNameColor(equipment);
            return;
        }

        // Strength with max HP gives the Bear name: "Bear Sword" in English, "Miecz Niedźwiedzia"
        // in Polish.
        if (equipment.bonusStrength > 0 && equipment.bonusMaxHp > 0)
        {
            if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.enchantmentBear[langID] + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentBear[(int)currentLanguage];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = equipment.itemName + " " + this.enchantmentBear[langID];
                equipment.enchantment.name = this.enchantmentBear[(int)currentLanguage];
            }

            this.SetItemNameColor(equipment);
            return;
        }

        // Strength with spirit gives the Shaman name.
        if (equipment.bonusStrength > 0 && equipment.bonusSpirit > 0)
        {
            if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.enchantmentShaman[langID] + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentShaman[(int)currentLanguage];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = equipment.itemName + " " + this.enchantmentShaman[langID];
                equipment.enchantment.name = this.enchantmentShaman[(int)currentLanguage];
            }

            this.SetItemNameColor(equipment);
            return;
        }

        // Max HP with intelligence gives the Druid name.
        if (equipment.bonusMaxHp > 0 && equipment.bonusInt > 0)
        {
            if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.enchantmentDruid[langID] + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentDruid[(int)currentLanguage];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = equipment.itemName + " " + this.enchantmentDruid[langID];
                equipment.enchantment.name = this.enchantmentDruid[(int)currentLanguage];
            }

            this.SetItemNameColor(equipment);
            return;
        }

        // Spirit with intelligence gives the Sage name.
        if (equipment.bonusSpirit > 0 && equipment.bonusInt > 0)
        {
            if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.enchantmentSage[langID] + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentSage[(int)currentLanguage];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = equipment.itemName + " " + this.enchantmentSage[langID];
                equipment.enchantment.name = this.enchantmentSage[(int)currentLanguage];
            }

            this.SetItemNameColor(equipment);
            return;
        }

        // Spirit with max HP gives the Monk name, the last pair tested.
        if (equipment.bonusSpirit > 0 && equipment.bonusMaxHp > 0)
        {
            if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.enchantmentMonk[langID] + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentMonk[(int)currentLanguage];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = equipment.itemName + " " + this.enchantmentMonk[langID];
                equipment.enchantment.name = this.enchantmentMonk[(int)currentLanguage];
            }

            this.SetItemNameColor(equipment);
            return;
        }

        // Because the pair checks cover all ten combinations, this is reached only with a counter
        // of exactly 2 (above 1 but not above 2) while at most one of the five attribute bonuses
        // is positive. Polish gets the same ending handling as the bonus prefixes.
        if (equipment.attrBonusesCounter > 1)
        {
            if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                equipment.itemName = this.enchantmentGeneric[(int)currentLanguage] + getPolishLastLetterForWord(equipment.itemName) + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentGeneric[(int)currentLanguage] + getPolishLastLetterForWord(equipment.itemName);
            }
            else
            {
                equipment.itemName = this.enchantmentGeneric[langID] + " " + equipment.itemName;
                equipment.enchantment.name = this.enchantmentGeneric[(int)currentLanguage];
            }

            this.SetItemNameColor(equipment);
            return;
        }

        // Reached only with a counter of 1 or less and, since every pair returned earlier, with at
        // most one positive attribute. So at most one of these five suffixes is added in practice.
        // With agility alone, "Hood" becomes "Hood of Agility".
        if (equipment.bonusAgility > 0)
        {
            equipment.itemName = equipment.itemName + " " + this.enchantmentAgility[langID];
            equipment.enchantment.name = this.enchantmentAgility[langID];
        }
        // The suffixes are appended in the same way for every language, including Polish, where
        // the genitive form fits after the noun.
        if (equipment.bonusStrength > 0)
        {
            equipment.itemName = equipment.itemName + " " + this.enchantmentStrength[langID];
            equipment.enchantment.name = this.enchantmentStrength[langID];
        }
        // Intelligence suffix, appended after the name like the others.
        if (equipment.bonusInt > 0)
        {
            equipment.itemName = equipment.itemName + " " + this.enchantmentIntelligence[langID];
            equipment.enchantment.name = this.enchantmentIntelligence[langID];
        }
        // max HP bonus maps to the constitution wording.
        if (equipment.bonusMaxHp > 0)
        {
            equipment.itemName = equipment.itemName + " " + this.enchantmentConstitution[langID];
            equipment.enchantment.name = this.enchantmentConstitution[langID];
        }
        // Spirit suffix, the last single-attribute check.
        if (equipment.bonusSpirit > 0)
        {
            equipment.itemName = equipment.itemName + " " + this.enchantmentSpirit[langID];
            equipment.enchantment.name = this.enchantmentSpirit[langID];
        }

        // Also reached when no bonus applies at all, so plain items still get wrapped in the
        // counter-0 color.
        this.SetItemNameColor(equipment);
    }


    /// <summary>
    /// Wraps the item name in a rich-text color tag chosen by attrBonusesCounter. It keeps the
    /// untagged name in itemNameWithoutColor for callers that need plain text.
    /// </summary>
    private void SetItemNameColor(Equipment eq)
    {
        // Stops a second wrap once a tag is present, and leaves itemNameWithoutColor unchanged in
        // that case too. Any name already containing "<color=" passes through untouched.
        if (eq.itemName.Contains("<color="))
            return;

        // Saved before wrapping, so the stored text includes any enchantment words but no tags.
        eq.itemNameWithoutColor = eq.itemName;
        // With attrBonusesCounter 0 and the name "Hood", the result is
        // "<color='white'>Hood</color>". Counters 1 to 3 pick the other entries in the same way,
        // and a counter outside 0 to 3 makes the index throw IndexOutOfRangeException.
        string addon = "<color='" + this.itemNameColorLevels[eq.attrBonusesCounter] + "'>";

        addon += eq.itemName + "</color>";
        eq.itemName = addon;
    }


    /// <summary>
    /// Builds the tooltip for one item: its name, generated and enchanted on first use, followed by
    /// one line per positive bonus, an always-present weight line and, for weapons, a speed line.
    /// Generating the name writes itemName and related fields onto the equipment, so this call has
    /// side effects that GetEnchantmentTooltip relies on.
    /// </summary>
    public string GetEquipmentTooltip(Equipment equipment)
    {
        // result is only assigned at the end. stats collects each line with a leading "\n", so the
        // first stat starts on the line after the name.
        string result = string.Empty;
        string stats = string.Empty;

        // Damage and knockback are cast to decimal and rounded to two places for display, so
        // 12.3456 shows as 12.35. Casting a NaN or infinite float to decimal throws
        // OverflowException. The other bonuses are printed as they are.
        if (equipment.bonusDamage > 0)
            stats += "\n" + damage[(int)currentLanguage] + ": " + Math.Round((decimal)equipment.bonusDamage, 2);
        if (equipment.bonusArmor > 0)
            stats += "\n" + armor[(int)currentLanguage] + ": " + equipment.bonusArmor;
        if (equipment.bonusBlock > 0)
            stats += "\n" + block[(int)currentLanguage] + ": " + equipment.bonusBlock;
        if (equipment.bonusAgility > 0)
            stats += "\n" + agility[(int)currentLanguage] + ": " + equipment.bonusAgility;
        if (equipment.bonusInt > 0)
            stats += "\n" + intelligence[(int)currentLanguage] + ": " + equipment.bonusInt;
        if (equipment.bonusMaxHp > 0)
            stats += "\n" + constitution[(int)currentLanguage] + ": " + equipment.bonusMaxHp;
        if (equipment.bonusSpirit > 0)
            stats += "\n" + spirit[(int)currentLanguage] + ": " + equipment.bonusSpirit;
        if (equipment.bonusStrength > 0)
            stats += "\n" + strength[(int)currentLanguage] + ": " + equipment.bonusStrength;
        if (equipment.bonusKnockback > 0)
            stats += "\n" + konckback[(int)currentLanguage] + ": " + Math.Round((decimal)equipment.bonusKnockback, 2);
        // Weight is listed even when it is zero, unlike the bonus lines above it.
        stats += "\n" + weight[(int)currentLanguage] + ": " + equipment.weight;

        // Non-weapons (WeaponType.NONE) get no speed line.
        if (equipment.weaponType != Equipment.WeaponType.NONE)
        {
            // Speed is shown as attacks per second, the reciprocal of the delay: a bowCooldown of
            // 0.5 shows "2.00", and an animationSpeed of 0.8 shows "1.25". "F2" formats with the
            // current culture's decimal separator.
            if (equipment.weaponType == Equipment.WeaponType.RANGED)
                stats += "\n" + speed[(int)currentLanguage] + ": " + (1f / equipment.bowCooldown).ToString("F2");
            else
                stats += "\n" + speed[(int)currentLanguage] + ": " + (1f / equipment.animationSpeed).ToString("F2");
        }

        // The name is generated only when itemName is empty and then stays stored on the
        // equipment. Later calls, even after currentLanguage changes, reuse the stored text.
        if (equipment.itemName.Length == 0)
        {
            // Enum values are used directly as indexes into equipmentCategories and
            // equipmentTypes, so they must stay within and match the table orders set in the
            // constructor.
            int type = (int)equipment.equipmentType;
            int cat = (int)equipment.equipmentCategory;
            int lang = (int)currentLanguage;

            // Non-Polish names are "category type", for example "Steel Helm".
            if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                equipment.itemName = equipmentCategories[cat][lang];
                // Type values from 8 up have no entry in equipmentTypes, so the name stays as the
                // category word alone, as it does for weapons whose type lies outside the table.
                if (type < equipmentTypes.Length)
                    equipment.itemName = equipment.itemName + " " + equipmentTypes[type][lang];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                // The Polish branch joins the category stem, the ending taken from the type word,
                // a space and the type word: "Stalow" with "Tarcza" ends in 'a', giving "Stalowa
                // Tarcza".
                equipment.itemName = equipmentCategories[cat][lang];
                if (type < equipmentTypes.Length)
                    equipment.itemName += getPolishLastLetterForWord(equipmentTypes[type][lang]) + " " + equipmentTypes[type][lang];

                // Polish robes drop the category word and use only the type word.
                if (equipment.equipmentCategory == Equipment.EquipmentCategory.ROBE) equipment.itemName = equipmentTypes[type][lang];
            }


            // Weapons get their handedness on a second line of the name itself. Because this
            // happens before enchantment naming, the Polish prefix endings are then read from the
            // last letter of that handedness text.
            if (equipment.weaponType == Equipment.WeaponType.ONE_HAND)
                equipment.itemName = equipment.itemName + "\n" + one_hand[(int)currentLanguage];
            else if (equipment.weaponType == Equipment.WeaponType.TWO_HAND)
                equipment.itemName = equipment.itemName + "\n" + two_hand[(int)currentLanguage];
            else if (equipment.weaponType == Equipment.WeaponType.RANGED)
                equipment.itemName = equipment.itemName + "\n" + ranged[(int)currentLanguage];

        }

        // Runs even when the name was not generated in this call. The flag keeps the words from
        // being added more than once.
        if (!equipment.enchantedAddedToName)
            AddEnchantmentToItemName(equipment);

        // Name first, then stats. The name already carries its color tag from SetItemNameColor.
        result = equipment.itemName + stats;
        return result;

    }

    /// <summary>
    /// Chooses the Polish adjective ending for a noun from its last character: 'a' gives 'a', 'e'
    /// or 'y' gives 'e', and anything else gives 'y'. "Tarcza" gives 'a', "Buty" gives 'e' and
    /// "Hełm" gives 'y'. The comparison is case-sensitive, so an uppercase final letter falls to
    /// 'y'.
    /// </summary>
    public char getPolishLastLetterForWord(string word)
    {
        // An empty word makes this index -1 and throws IndexOutOfRangeException, so callers must
        // pass at least one character.
        char ch = word[word.Length - 1];
        if (ch == 'a') return 'a';
        if (ch == 'e' || ch == 'y') return 'e';
        else return 'y';
    }


    /// <summary>
    /// Returns the same text as GetEquipmentTooltip between two dashed rule lines. It has the same
    /// side effect of naming the item on first use.
    /// </summary>
    public string GetSelectedEquipmentTooltipForPlayerStatsText(Equipment equipment)
    {
        string result = "------------------------------------------------------------\n";
        result += GetEquipmentTooltip(equipment);
        result += "\n------------------------------------------------------------";
        return result;
    }


    /// <summary>
    /// Builds the tooltip for equipment while showing how each value differs from toComparison. A
    /// stat line appears when either item has that bonus, so a bonus the new item lacks shows as 0
    /// with a red difference. Only equipment is named, and only if its name is empty. toComparison
    /// is read but never changed.
    /// </summary>
    public string GetEquipmentTooltip(Equipment equipment, Equipment toComparison)
    {
        string result = string.Empty;
        string stats = string.Empty;

        // Damage is shown unrounded here, unlike in the one-argument tooltip.
        if (toComparison.bonusDamage > 0 || equipment.bonusDamage > 0)
        {
            stats += "\n" + damage[(int)currentLanguage] + ": " + equipment.bonusDamage;
            // The difference is equipment minus toComparison. With 5 against 3 the line reads
            // "Damage: 5 (+2)" in green, and with 3 against 5 it reads "(-2)" in red, the minus
            // coming from the number itself. Equal values add no bracket.
            float compare = equipment.bonusDamage - toComparison.bonusDamage;
            if (compare > 0)
                stats += " (<color='green'>+" + compare + "</color>)";
            else if (compare < 0)
                stats += " (<color='red'>" + compare + "</color>)";
        }
        // Armor comparison, colored the same way: a higher value is green.
        if (toComparison.bonusArmor > 0 || equipment.bonusArmor > 0)
        {
            stats += "\n" + armor[(int)currentLanguage] + ": " + equipment.bonusArmor;
            float compare = equipment.bonusArmor - toComparison.bonusArmor;
            if (compare > 0)
                stats += " (<color='green'>+" + compare + "</color>)";
            else if (compare < 0)
                stats += " (<color='red'>" + compare + "</color>)";
        }
        // Block comparison, higher is green.
        if (toComparison.bonusBlock > 0 || equipment.bonusBlock > 0)
        {
            stats += "\n" + block[(int)currentLanguage] + ": " + equipment.bonusBlock;
            float compare = equipment.bonusBlock - toComparison.bonusBlock;
            if (compare > 0)
                stats += " (<color='green'>+" + compare + "</color>)";
            else if (compare < 0)
                stats += " (<color='red'>" + compare + "</color>)";
        }
        // Agility comparison, higher is green.
        if (toComparison.bonusAgility > 0 || equipment.bonusAgility > 0)
        {
            stats += "\n" + agility[(int)currentLanguage] + ": " + equipment.bonusAgility;
            float compare = equipment.bonusAgility - toComparison.bonusAgility;
            if (compare > 0)
                stats += " (<color='green'>+" + compare + "</color>)";
            else if (compare < 0)
                stats += " (<color='red'>" + compare + "</color>)";
        }
        // Intelligence comparison, higher is green.
        if (toComparison.bonusInt > 0 || equipment.bonusInt > 0)
        {
            stats += "\n" + intelligence[(int)currentLanguage] + ": " + equipment.bonusInt;
            float compare = equipment.bonusInt - toComparison.bonusInt;
            if (compare > 0)
                stats += " (<color='green'>+" + compare + "</color>)";
            else if (compare < 0)
                stats += " (<color='red'>" + compare + "</color>)";
        }
        // Max HP is shown with the constitution label.
        if (toComparison.bonusMaxHp > 0 || equipment.bonusMaxHp > 0)
        {
            stats += "\n" + constitution[(int)currentLanguage] + ": " + equipment.bonusMaxHp;
            float compare = equipment.bonusMaxHp - toComparison.bonusMaxHp;
            if (compare > 0)
                stats += " (<color='green'>+" + compare + "</color>)";
            else if (compare < 0)
                stats += " (<color='red'>" + compare + "</color>)";
        }
        // Spirit comparison, higher is green.
        if (toComparison.bonusSpirit > 0 || equipment.bonusSpirit > 0)
        {
            stats += "\n" + spirit[(int)currentLanguage] + ": " + equipment.bonusSpirit;
            float compare = equipment.bonusSpirit - toComparison.bonusSpirit;
            if (compare > 0)
                stats += " (<color='green'>+" + compare + "</color>)";
            else if (compare < 0)
                stats += " (<color='red'>" + compare + "</color>)";
        }
        // Strength comparison, higher is green.
        if (toComparison.bonusStrength > 0 || equipment.bonusStrength > 0)
        {
            stats += "\n" + strength[(int)currentLanguage] + ": " + equipment.bonusStrength;
            float compare = equipment.bonusStrength - toComparison.bonusStrength;
            if (compare > 0)
                stats += " (<color='green'>+" + compare + "</color>)";
            else if (compare < 0)
                stats += " (<color='red'>" + compare + "</color>)";
        }
        // Knockback is compared in decimal after rounding to two places. A float difference such
        // as 0.004 therefore rounds to 0 and shows no bracket instead of a noisy "+0.004".
        if (toComparison.bonusKnockback > 0 || equipment.bonusKnockback > 0)
        {
            stats += "\n" + konckback[(int)currentLanguage] + ": " + Math.Round((decimal)equipment.bonusKnockback, 2);
            decimal compare = (decimal)(equipment.bonusKnockback - toComparison.bonusKnockback);
            compare = Math.Round(compare, 2);
            if (compare > 0)
                stats += " (<color='green'>+" + compare + "</color>)";
            else if (compare < 0)
                stats += " (<color='red'>" + compare + "</color>)";
        }
        // Weight is always listed, as in the one-argument tooltip.
        stats += "\n" + weight[(int)currentLanguage] + ": " + equipment.weight;
        int weightCompare = equipment.weight - toComparison.weight;
        // The colors are reversed for weight because more weight is worse: a new item 2 heavier
        // shows a red "+2", and one 2 lighter shows a green "-2".
        if (weightCompare > 0)
            stats += " (<color='red'>+" + weightCompare + "</color>)";
        else if (weightCompare < 0)
            stats += " (<color='green'>" + weightCompare + "</color>)";

        // Speed is not compared and is shown only for the new item, worked out the same way as in
        // the one-argument tooltip.
        if (equipment.weaponType != Equipment.WeaponType.NONE)
        {
            if (equipment.weaponType == Equipment.WeaponType.RANGED)
                stats += "\n" + speed[(int)currentLanguage] + ": " + (1f / equipment.bowCooldown).ToString("F2");
            else
                stats += "\n" + speed[(int)currentLanguage] + ": " + (1f / equipment.animationSpeed).ToString("F2");
        }

        // Name generation here has its own Spanish rule. It adds no handedness line, and the
        // enchantment step runs only inside this block, so an item with an existing name keeps it
        // as it is.
        if (equipment.itemName.Length == 0)
        {
            int type = (int)equipment.equipmentType;
            int cat = (int)equipment.equipmentCategory;
            int lang = (int)currentLanguage;

            // Spanish is tested before the general non-Polish branch so it can use "type de
            // category", for example "Casco de Acero". Without a type word, only the category is
            // used.
            if (currentLanguage == Settings.TooltipLanguage.ES)
            {
                if (type < equipmentTypes.Length)
                {
                    equipment.itemName = equipmentTypes[type][lang];
                    equipment.itemName = equipment.itemName + " de " + equipmentCategories[cat][lang];
                }
                else
                {
                    equipment.itemName = equipmentCategories[cat][lang];
                }
            }
            else if (currentLanguage != Settings.TooltipLanguage.PL)
            {
                // Other non-Polish languages use "category type", as in the one-argument tooltip.
                equipment.itemName = equipmentCategories[cat][lang];
                if (type < equipmentTypes.Length)
                    equipment.itemName = equipment.itemName + " " + equipmentTypes[type][lang];
            }
            else if (currentLanguage == Settings.TooltipLanguage.PL)
            {
                // Polish picks the ending inline with the same rules as
                // getPolishLastLetterForWord. typeName already starts with a space, which does not
                // affect its last character.
                equipment.itemName = equipmentCategories[cat][lang];
                if (type < equipmentTypes.Length)
                {
                    string typeName = " " + equipmentTypes[type][lang];
                    char ch = typeName[typeName.Length - 1];
                    if (ch == 'a')
                        equipment.itemName = equipment.itemName + "a " + typeName;
                    else if (ch == 'e' || ch == 'y')
                        equipment.itemName = equipment.itemName + "e " + typeName;
                    else
                        equipment.itemName = equipment.itemName + "y " + typeName;
                }

                // As in the one-argument tooltip, Polish robes are named by the type word alone.
                if (equipment.equipmentCategory == Equipment.EquipmentCategory.ROBE) equipment.itemName = equipmentTypes[type][lang];
            }

            // Enchantment words and color are added only to names generated in this call.
            if (!equipment.enchantedAddedToName)
            {
                AddEnchantmentToItemName(equipment);
            }
        }

        // Name and stats joined. result was empty, so += behaves like an assignment.
        result += equipment.itemName + stats;
        return result;
    }
    /// <summary>
    /// Builds a spell tooltip by matching itemName against fixed English identifiers. Each match
    /// sets the localized title, adds the description if asked, and appends the stat lines that
    /// spell uses. All spells share the closing mana cost and cooldown lines. With an unknown name,
    /// result stays empty and only those two closing lines, each starting with "\n", come back.
    /// </summary>
    public string GetSpellTooltip(Spell spell, string itemName, bool withDescription)
    {
        string result = string.Empty;
        // The names are distinct, so at most one of these independent ifs matches. The test is an
        // exact, case-sensitive string comparison.
        if (itemName == "Fireball")
        {


            result = this.fireball[(int)currentLanguage];
            if (withDescription) result = result + "\n" + this.fireballDesc[(int)currentLanguage];

            // The player-bonus values are cast to decimal and rounded to two places, so 14.567
            // shows as 14.57.
            result += "\n" + damage[(int)currentLanguage] + ": " + Math.Round((decimal)spell.PowerWithPlayerBonus, 2);
            result += "\n" + areaOfEffect[(int)currentLanguage] + ": " + Math.Round((decimal)spell.AOEWithPlayerBonus, 2);
        }
        if (itemName == "Arcane Missle")
        {
            // The direct cast throws InvalidCastException if a spell passed with this name is not
            // an ArcaneMissle.
            ArcaneMissle mis = (ArcaneMissle)spell;

            result = this.arcaneMissle[(int)currentLanguage];
            if (withDescription) result = result + "\n" + this.arcaneMissleDesc[(int)currentLanguage];


            result += "\n" + damage[(int)currentLanguage] + ": " + Math.Round((decimal)spell.PowerWithPlayerBonus, 2);

            // The shown count is the rounded missleCount plus one: missleCount 2.3 rounds to 2 and
            // displays 3.
            int missleNbr = Mathf.RoundToInt(mis.missleCount) + 1;

            // Skips the line when missleCount rounds to -1 or less, which would give a count of
            // zero or below.
            if (missleNbr > 0)
                result += "\n" + arcaneMissleNumber[(int)currentLanguage] + ": " + missleNbr;
        }
        // Illusion shows only its duration, because its tooltip has no damage or power line.
        if (itemName == "Illusion")
        {
            result = this.illusion[(int)currentLanguage];
            if (withDescription) result = result + "\n" + this.illusionDesc[(int)currentLanguage];

            result += "\n" + duration[(int)currentLanguage] + ": " + Math.Round((decimal)spell.GetDurationWithPlayerBonus, 2);
        }
        // Wind Buff labels its PowerWithPlayerBonus as power rather than damage.
        if (itemName == "Wind Buff")
        {
            result = this.windBuff[(int)currentLanguage];
            if (withDescription) result = result + "\n" + this.windBuffDesc[(int)currentLanguage];

            result += "\n" + power[(int)currentLanguage] + ": " + Math.Round((decimal)spell.PowerWithPlayerBonus, 2);
            result += "\n" + duration[(int)currentLanguage] + ": " + Math.Round((decimal)spell.GetDurationWithPlayerBonus, 2);
        }
        if (itemName == "Fireshield")
        {
            result = this.fireshield[(int)currentLanguage];
            if (withDescription) result = result + "\n" + this.fireshieldDesc[(int)currentLanguage];

            result += "\n" + damage[(int)currentLanguage] + ": " + Math.Round((decimal)spell.PowerWithPlayerBonus, 2);
            result += "\n" + duration[(int)currentLanguage] + ": " + Math.Round((decimal)spell.GetDurationWithPlayerBonus, 2);
        }
        if (itemName == "Enchant Weapon")
        {
            result = this.enchantWeapon[(int)currentLanguage];
            if (withDescription) result = result + "\n" + this.enchantWeaponDesc[(int)currentLanguage];

            result += "\n" + damage[(int)currentLanguage] + ": " + Math.Round((decimal)spell.PowerWithPlayerBonus, 2);
            result += "\n" + duration[(int)currentLanguage] + ": " + Math.Round((decimal)spell.GetDurationWithPlayerBonus, 2);
        }
        if (itemName == "Frostblast")
        {
            result = this.frostblast[(int)currentLanguage];
            if (withDescription) result = result + "\n" + this.frostblastDesc[(int)currentLanguage];

            result += "\n" + damage[(int)currentLanguage] + ": " + Math.Round((decimal)spell.PowerWithPlayerBonus, 2);
            result += "\n" + duration[(int)currentLanguage] + ": " + Math.Round((decimal)spell.GetDurationWithPlayerBonus, 2);
        }
        // spell.manaCost and spell.Cooldown are printed without rounding, unlike the bonus stats
        // above.
        result += "\n" + manacost[(int)currentLanguage] + ": " + spell.manaCost;
        result += "\n" + cooldown[(int)currentLanguage] + ": " + spell.Cooldown;

        return result;
    }

    /// <summary>
    /// Returns only the localized description for the same identifiers that GetSpellTooltip
    /// matches. An unknown name gives an empty string.
    /// </summary>
    public string GetSpellDescription(string itemName)
    {
        string result = string.Empty;
        if (itemName == "Fireball")
        {
            result += this.fireballDesc[(int)currentLanguage];
        }
        if (itemName == "Arcane Missle")
        {
            result += this.arcaneMissleDesc[(int)currentLanguage];
        }
        if (itemName == "Illusion")
        {
            result += this.illusionDesc[(int)currentLanguage];
        }
        if (itemName == "Wind Buff")
        {
            result += this.windBuffDesc[(int)currentLanguage];
        }
        if (itemName == "Fireshield")
        {
            result += this.fireshieldDesc[(int)currentLanguage];
        }
        if (itemName == "Enchant Weapon")
        {
            result += this.enchantWeaponDesc[(int)currentLanguage];
        }
        if (itemName == "Frostblast")
        {
            result += this.frostblastDesc[(int)currentLanguage];
        }
        return result;
    }

    /// <summary>
    /// Returns the colored title and description of a usable item. The result always starts with an
    /// opening color tag, and only the "Ruby Heart" branch adds its title, the closing tag and the
    /// description. Any other name returns that opening tag alone.
    /// </summary>
    public string GetUsableTooltip(string itemName)
    {
        string result = "<color='#FF0066'>";
        if (itemName == "Ruby Heart")
        {
            result += this.rubyHeart[(int)currentLanguage];
            result += "</color>";
            // Writes the colored title to the Unity console each time the tooltip is built, before
            // the description is appended.
            Debug.Log(result);
            result = result + "\n" + rubyHeartDesc[(int)currentLanguage];
        }
        return result;
    }

    /// <summary>
    /// Shows an item as an enchantment source: its name, a blank line, and its bonus lines, with no
    /// weight or speed. The first call is made only for its side effect of generating and
    /// enchanting the name on the equipment, and its returned string is discarded.
    /// </summary>
    public string GetEnchantmentTooltip(Equipment equipment)
    {
        // Without this call, an item that was never shown in a tooltip would still have an empty
        // itemName here.
        this.GetEquipmentTooltip(equipment);
        // The extra "\n" combines with the leading "\n" of the first stat to leave an empty line
        // under the name.
        string result = equipment.itemName + "\n";
        string stats = string.Empty;

        if (equipment.bonusDamage > 0)
            stats = stats + "\n" + this.damage[(int)currentLanguage] + ": " + equipment.bonusDamage;
        if (equipment.bonusArmor > 0)
            stats = stats + "\n" + this.armor[(int)currentLanguage] + ": " + equipment.bonusArmor;
        if (equipment.bonusBlock > 0)
            stats = stats + "\n" + this.block[(int)currentLanguage] + ": " + equipment.bonusBlock;
        if (equipment.bonusAgility > 0)
            stats = stats + "\n" + this.agility[(int)currentLanguage] + ": " + equipment.bonusAgility;
        if (equipment.bonusInt > 0)
            stats = stats + "\n" + this.intelligence[(int)currentLanguage] + ": " + equipment.bonusInt;
        if (equipment.bonusMaxHp > 0)
            stats = stats + "\n" + this.constitution[(int)currentLanguage] + ": " + equipment.bonusMaxHp;
        if (equipment.bonusSpirit > 0)
            stats = stats + "\n" + this.spirit[(int)currentLanguage] + ": " + equipment.bonusSpirit;
        if (equipment.bonusStrength > 0)
            stats = stats + "\n" + this.strength[(int)currentLanguage] + ": " + equipment.bonusStrength;
        if (equipment.bonusKnockback > 0)
            stats += "\n" + konckback[(int)currentLanguage] + ": " + Math.Round((decimal)equipment.bonusKnockback, 2);


        result += stats;
        return result;
    }

    /// <summary>
    /// Describes a scroll from its enchantment: the localized "Enchantment" word, the enchantment's
    /// name, then its positive bonus lines. The name is whatever AddEnchantmentToItemName stored
    /// when the source item was named, so it is in the language that was active at that time.
    /// </summary>
    public string GetEnchantmentScrollTooltip(EnchantmentScroll scroll)
    {
        string result = string.Empty;

        // The name may be empty if the source item had no words added. The line then reads the
        // "Enchantment" word followed by a single space.
        result = this.enchantment[(int)currentLanguage] + " " + scroll.enchantment.name + "\n";

        string stats = string.Empty;

        if (scroll.enchantment.bonusDamage > 0)
            stats = stats + "\n" + this.damage[(int)currentLanguage] + ": " + scroll.enchantment.bonusDamage;
        if (scroll.enchantment.bonusArmor > 0)
            stats = stats + "\n" + this.armor[(int)currentLanguage] + ": " + scroll.enchantment.bonusArmor;
        if (scroll.enchantment.bonusBlock > 0)
            stats = stats + "\n" + this.block[(int)currentLanguage] + ": " + scroll.enchantment.bonusBlock;
        if (scroll.enchantment.bonusAgility > 0)
            stats = stats + "\n" + this.agility[(int)currentLanguage] + ": " + scroll.enchantment.bonusAgility;
        if (scroll.enchantment.bonusInt > 0)
            stats = stats + "\n" + this.intelligence[(int)currentLanguage] + ": " + scroll.enchantment.bonusInt;
        if (scroll.enchantment.bonusMaxHp > 0)
            stats = stats + "\n" + this.constitution[(int)currentLanguage] + ": " + scroll.enchantment.bonusMaxHp;
        if (scroll.enchantment.bonusSpirit > 0)
            stats = stats + "\n" + this.spirit[(int)currentLanguage] + ": " + scroll.enchantment.bonusSpirit;
        if (scroll.enchantment.bonusStrength > 0)
            stats = stats + "\n" + this.strength[(int)currentLanguage] + ": " + scroll.enchantment.bonusStrength;
        if (scroll.enchantment.bonusKnockback > 0)
            stats += "\n" + konckback[(int)currentLanguage] + ": " + Math.Round((decimal)scroll.enchantment.bonusKnockback, 2);


        result += stats;
        return result;
    }

    /// <summary>
    /// Maps an enemy to its localized name by testing substrings of its GameObject's name in a
    /// fixed order and returning the first match. Contains is an ordinal, case-sensitive test. An
    /// unmatched name throws instead of returning a default.
    /// </summary>
    public string GetEnemyName(BasicEnemy enemy)
    {
        string ename = enemy.transform.name;

        // "Eye" is tested first, so any name containing it wins over every later check.
        if (ename.Contains("Eye"))
            return eyeBiter[(int)currentLanguage];

        if (ename.Contains("Zombie"))
            return zombie[(int)currentLanguage];

        if (ename.Contains("Mummy"))
            return mummy[(int)currentLanguage];

        // A name containing "Swamp Bat" is given the wasp text.
        if (ename.Contains("Swamp Bat"))
            return wasp[(int)currentLanguage];

        // Tested before "Frog" because "FrogShaman" also contains "Frog". Swapping the two checks
        // would name every shaman a plain frog.
        if (ename.Contains("FrogShaman"))
            return frogShaman[(int)currentLanguage];

        // Any name containing "Knight" gets the black knight text. It is tested before "Frog", so
        // a name with both returns the knight.
        if (ename.Contains("Knight"))
            return blackKnight[(int)currentLanguage];

        // Reached only by names containing "Frog" but not "FrogShaman" and none of the earlier
        // substrings.
        if (ename.Contains("Frog"))
            return frog[(int)currentLanguage];

        if (ename.Contains("Creeper"))
            return creeper[(int)currentLanguage];

        if (ename.Contains("Mushroom"))
            return mushroom[(int)currentLanguage];

        // No substring matched. Callers must handle NoSuchEnemyException or only pass enemies
        // whose names contain one of the tested substrings.
        throw new DarExceptions.NoSuchEnemyException("No tooltip for this enemy was found.");
    }
}
