// Stand-in for the Unity engine: the scene files. There are none in the tree, so each scene the game loads is listed
// here with what its file holds: the scripts on its objects, by path under the scene's root and by type name (the
// engine's or the game's), as the player does for a start's scene; so is what a prefab a scene names holds beyond the
// parts its scripts name. Their serialized values are not kept here; a script refers to the ones listed before it.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneFiles
    {
        public class SceneObject
        {
            public string path;
            public string tag = "Untagged";
            public string[] scripts;
        }

        static SceneObject At(string path, params string[] scripts) { return new SceneObject { path = path, scripts = scripts }; }

        public static readonly Dictionary<string, SceneObject[]> scenes = new Dictionary<string, SceneObject[]>
        {
            // The main menu under the top panel: its action layout on the right (hidden over an in-game window), the
            // panel's menu, and the wallet.
            { "mainMenu", new[]
                {
                    At("Canvas/MainMenu", "MainMenu"),
                    At("GamePanel/right", "ActionLayout"),
                    At("GamePanel", "GamePanelMenu"),
                    At("GamePanel/CurrencyEnergyPanel", "CurrencyEnergyPanel"),
                }
            },
            { "map", new[] { At("Canvas/Map", "Map") } },
            { "battle", new[]
                {
                    new SceneObject { path = "Main Camera", tag = "MainCamera", scripts = new[] { "UnityEngine.Camera" } },
                    At("Canvas/BattleFieldUI/GamePanel/FightPanel", "FightPanel"),
                    At("Canvas/BattleFieldUI", "BattleFieldUI"),
                    At("BattleField", "BattleField"),
                }
            },
            // The crusade map's stages, each with its rival slots and their chests (CrusadeWindow.rivalsInMap).
            { "crusade", new[] { At("Canvas/CrusadeWindow", "CrusadeWindow") }.Concat(
                from stage in Enumerable.Range(0, 5) from slot in Enumerable.Range(0, 5) from part in new[]
                {
                    At("Canvas/CrusadeWindow/stagesHolder/stages" + stage + "/rival" + slot, "UnityEngine.UI.Button", "CrusadeRivalControl"),
                    At("Canvas/CrusadeWindow/stagesHolder/stages" + stage + "/chest" + slot, "UnityEngine.UI.Image", "CrusadeRewardControl"),
                } select part).ToArray()
            },
            { "battle_test", new[] { At("Canvas/SquadSelectWindow", "SquadSelectWindow", "SetSquadForTestBattle") } },
            // What a prefab file holds beyond the parts its scripts name: a battle hero's bar, found among its children.
            { "BattleHero.prefab", new[] { At("UI", "BattleHeroUI") } },
        };

        public static SceneObject[] Objects(string sceneName)
        {
            SceneObject[] objects;
            return scenes.TryGetValue(sceneName, out objects) ? objects : new SceneObject[0];
        }
    }
}
