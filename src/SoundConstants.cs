/// <summary>
/// Collects public string constants so code can use a fixed name such as GUI_BUTTON_CLICK instead
/// of repeating the literal key string. Because each value is const, it is compiled into the code
/// that uses it, so a changed string takes effect there only after that code is rebuilt. Two pairs
/// of constants share a value, so either name of a pair yields the same key.
/// </summary>
public class SoundConstants
{
    /// <summary>
    /// The music keys come first; the values mix cases, for example INTRO_MUSIC begins with a
    /// capital letter, so any case-sensitive match must keep them exactly as written.
    /// </summary>
    public const string LOBBY_MUSIC = "game_lobby_music";
    public const string LVL_MUSIC = "lvl_music";
    public const string INTRO_MUSIC = "Intro_Music_v2";
    public const string LVL_TIER = "lvl_tier_sound_1";
    public const string HINT_OPEN = "hint_sound_a";
    public const string HINT_CLOSE = "hint_sound_b";
    public const string COINS_SOUND = "coins_sound_v2";
    public const string SLOT_MACHINE_SPIN = "slot_machine_sound_no_end";
    public const string SLOT_MACHINE_PRIZE = "slot_machine_sound_end_only";
    public const string GUI_BUTTON_CLICK = "gui_button_sound_v4";
    public const string LEVEL_START_ANIMATION = "level_start_sound_animation";
    public const string STAR_FILL = "stars_fill";
    public const string COLOR_MAGNET = "color_magnet_use";
    /// <summary>
    /// SETTING_BUTTON_CLICK and POWER_UP_CLICK hold the same string, so changing one without the
    /// other makes the two keys differ.
    /// </summary>
    public const string SETTING_BUTTON_CLICK = "settings_button_sound_v2";
    public const string ACTION_BUTTON_CLICK = "action_button_sound_view_v2";
    public const string SFX_BUTTON_CLICK = "sfx_button_sound";
    public const string CLOSE_BUTTON_CLICK = "close_button_sound_v2";
    public const string SLIDE = "sliding_sound_v2";
    public const string POPUP_OPEN = "pop_up_sound_1";
    public const string POPUP_CLOSE = "pop_up_sound_2";
    public const string LEVEL_ABILITY_PARTICLE_IN = "level_ability_ready";
    public const string LEVEL_ABILITY_BOOM = "toaster_sound_2_B";
    public const string PRE_LOOSE_POPUP = "lvl_prefail_music";
    public const string ROADBLOCKER_CLICK = "roadblocker_sound";
    public const string PRESENT_CLAIMED = "present_sound_1";
    public const string CLOUDS_OPEN = "clouds_loading_open";
    public const string CLOUDS_CLOSE = "clouds_loading_close";
    public const string POWER_UP_CLICK = "settings_button_sound_v2";
    public const string ROLLERPIN_SHOW = "rolling_pin_tap_table";
    public const string ROLLERPIN_MOVE = "rolling_pin_roll";
    public const string MIXER_SHOW = "eraser_magnet_open";
    public const string MIXER_REMOVE = "eraser_use";
    /// <summary>
    /// Same value as COLOR_MAGNET, so both names give one key.
    /// </summary>
    public const string MAGNET_REMOVE = "color_magnet_use";
    public const string MIXER_HIDE = "eraser_close";
    public const string VICTORY_STARS_PENCIL = "victory_stars-pencil";
    public const string WRONG_MATCH_CUBE = "wrong_match_sound_v2_alt";
    public const string SHOW_GOALS_PANEL = "goals_remind_music";
    public const string SHOW_LEVEL_COMPLETE_PANEL = "lvl_win_music";
    /// <summary>
    /// This value differs from PRE_LOOSE_POPUP's, so the two constants are separate keys despite
    /// their similar names.
    /// </summary>
    public const string SHOW_PRELOOSE_PANEL = "lvl_prelose_music";
    public const string SHOW_VICTORY_PANEL = "lvl_victory";
    public const string SHOW_FANFARE_PANEL = "fanfare_music";
    /// <summary>
    /// The GAME_ constants from here on are named by action and board piece, such as deleting an
    /// egg or creating a powerup.
    /// </summary>
    public const string GAME_IN_GOALS = "goals_flight_v3";
    public const string GAME_DELETE_EGG = "egg_sound";
    public const string GAME_DELETE_BISCUIT = "biscuit_sound";
    public const string GAME_CREATE_CHOCOLATE = "chocolate_sound_2_v2";
    public const string GAME_DELETE_CHOCOLATE = "chocolate_sound_1";
    public const string GAME_DELETE_JELLY = "jelly_sound";
    public const string GAME_DELETE_SPONGECAKE = "sponge_cake_sound";
    public const string GAME_DELETE_FISHINGCUPCAKE = "fish_cupcake";
    public const string GAME_GENERATOR = "generator_sound";
    public const string GAME_DELETE_OIL_BUBBLE = "oil_bubble_sound";
    public const string GAME_DELETE_CUBE = "match_sound_v2";
    public const string GAME_CASCADE_CUBE = "cascade_sound_v3";
    public const string GAME_CREATE_POVERUP = "powerup_sound";
    public const string GAME_DESTROY_BOMB = "balloon_sound";
    public const string GAME_DESTROY_SODA = "paint_tube_sound";
    public const string GAME_DESTROY_LOLLYPOP = "lollypop_sound_1_v2";
    public const string GAME_DESTROY_DOUBLE_LOLLYPOP = "color_wheel_color_wheel";
    /// <summary>
    /// Combination keys such as this and GAME_ACTIVATE_BOMB_BOMB are strings separate from
    /// GAME_DESTROY_BOMB and GAME_DESTROY_SODA, so a combination never shares a value with a
    /// single-piece key.
    /// </summary>
    public const string GAME_ACTIVATE_SODA_BOMB = "balloon_p.t.";
    public const string GAME_DESTROY_POWERUP_SHORT = "color_wheel_sound_short";
    public const string GAME_DESTROY_POWERUP_LONG = "color_wheel_long";
    public const string GAME_ACTIVATE_BOMB_BOMB = "balloon_balloon";
    /// <summary>
    /// The last four keys come after the board keys; GOOD_EVENT and PRESENT_APPEAR share a prefix
    /// but are distinct values.
    /// </summary>
    public const string WHEEL_OF_FORTUNE_PRIZE = "lucky_spin_reward";
    public const string HIT_SOUND = "lucky_spin_hit";
    public const string GOOD_EVENT = "good_events_music2";
    public const string PRESENT_APPEAR = "good_events_music3";
}
