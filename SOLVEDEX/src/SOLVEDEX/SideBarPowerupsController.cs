/*
 * Builds a sidebar that shows the active character and the equipped jump, shield and attack items.
 * Instantiate loads the prefab and returns its controller. Init must then be given the app,
 * because it reads the active character and the player game's equipped items and fills one slot
 * for each item present. Clicking the sidebar opens the power-up selection screen through that
 * stored app.
 */
using UnityEngine;
using UnityEngine.UI;
namespace SOLVEDEX
{
    public class SideBarPowerupsController : MonoBehaviour
    {
        private AppController _app;

        [SerializeField] private GameObject arrow;
        [SerializeField] private CharacterImage charImage;
        /// <summary>
        /// Slot parents ordered jump, defence, attack; the indices 0, 1 and 2 also select the
        /// matching entry in jmp_def_atk_texts.
        /// </summary>
        [SerializeField] private Transform[] jmp_def_atk;
        [SerializeField] private GameObject[] jmp_def_atk_texts;

        public static SideBarPowerupsController Instantiate(Transform parent)
        {
            var res = Resources.Load<GameObject>("PowerupsSidebar");
            var go = GameObject.Instantiate(res, parent, false);
            return go.GetComponent<SideBarPowerupsController>();
        }

        public void Init(AppController app)
        {
            _app = app;
            charImage.Setup(app.CharactersManager.ActiveCharacter.Uid, CharacterPrefabType.UISkin, false);
            // Scales the first child of the character image, which Setup is expected to have
            // created.
            charImage.transform.GetChild(0).localScale = Vector3.one * 0.16f;
            arrow.SetActive(app.CharactersManager.ActiveCharacter.IsUpgradable);
            var session = app.PlayerGameManager;
            var items = app.Config.Get<PBConfig.EquipmentItemConfig>();
            var jmp = app.PlayerGameManager.GetPlayerGame().GetEquipped(STypeInventory.Midjump);
            var def = app.PlayerGameManager.GetPlayerGame().GetEquipped(STypeInventory.Shield);
            var att = app.PlayerGameManager.GetPlayerGame().GetEquipped(STypeInventory.Attack);
            // A slot with nothing equipped is not touched here, so its existing content and label
            // stay as they are.
            if (jmp != null)
                InitImage(items[jmp] as PBConfig.EquipmentItemConfig, jmp_def_atk[0], 0);
            if (def != null)
                InitImage(items[def] as PBConfig.EquipmentItemConfig, jmp_def_atk[1], 1);
            if (att != null)
                InitImage(items[att] as PBConfig.EquipmentItemConfig, jmp_def_atk[2], 2);
        }

        /// <summary>
        /// Destroys every child of the slot. If a config is given, it instantiates the config's UI
        /// prefab in the slot, makes it envelope the slot, adds an outline and hides the slot's
        /// label at idx. A null config leaves the slot empty with its label unchanged.
        /// </summary>
        private void InitImage(PBConfig.EquipmentItemConfig config, Transform t, int idx)
        {
            // Destroy takes effect at frame end, so the children stay in place while this loop
            // walks them by index.
            for (int i = 0; i < t.childCount; i++)
            {
                var child = t.GetChild(i);
                Destroy(child.gameObject);
            }

            if (config != null)
            {
                var go = Instantiate(Resources.Load(config.UIPrefab), t) as GameObject;
                go.AddComponent<AspectRatioFitter>().aspectMode = AspectRatioFitter.AspectMode.EnvelopeParent;
                go.AddComponent<Outline>();
                jmp_def_atk_texts[idx].SetActive(false);
            }
        }

        /// <summary>
        /// Uses the app stored by Init, so Init must have run first.
        /// </summary>
        public void OnClick()
        {
            _app.ScreensManager.ShowScreen(new PowerUpSelectionScreensParams());
        }
    }
}
