/*
 * Backstage item indexes run from zero to two in declared order: About, Update, Help.
 */
namespace ZalleRex.GUI.Helper.Enums
{
    public enum SettingsBackstageItemIndex
    {
        Settings_About,
        Settings_Update,
        Settings_Help
    }
}
