/*
 * Names the craft panel's tabs: none, three item tabs and the hero tab.
 */
namespace CraftSystem.Ui_Controler {
    public enum CraftSceneTabEnum {
        None,
        Items1,
        Items2,
        Items3,
        Heros
    }
}
