/*
 * Main debug panel: it binds a region dropdown to the NetRegion user setting, forwards panel
 * switches to the debug screen, and saves user settings when closed.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using MinoVo;
using System;
using System.Collections.Generic;

namespace SOLVEDEX {
  public class DebugMainPanelController : DebugPanelController {
    public Dropdown regionDropdown;

    public override void OnInit() {
      var us = DebugScreenController.AppController.UserSettings;

      // Region changes are written to the settings object immediately but are persisted only by
      // Save in OnClose.
      SetupDropdown(
        this.regionDropdown,
        NetRegionHelper.GetMenuName,
        (region) => us.NetRegion = region,
        us.NetRegion
      );
    }

    public void OnShowAdsDebug() {
      UnityEngine.Debug.Log("Debug ad shown.");
    }

    public void ShowPanel(string panelId) {
      DebugScreenController.ShowPanel(panelId);
    }

    public override void OnClose() {
      var us = DebugScreenController.AppController.UserSettings;
      us.Save();
    }

    private void SetupDropdown<EnumT>(Dropdown dropdown, Func<EnumT, string> enumName, Action<EnumT> setter, EnumT startValue) {
      // The enum's values, in the order Enum.GetValues returns them, serve both as the option list
      // and as the index map back to values.
      List<EnumT> enumValues = Enum.GetValues(typeof(EnumT)).Cast<EnumT>().ToList();

      dropdown.options = enumValues.Select(value => new Dropdown.OptionData(enumName(value))).ToList();
      // With values [A, B, C] and startValue B, the dropdown opens at index 1; picking index 2
      // later calls setter(C).
      dropdown.value = enumValues.IndexOf(startValue);

      dropdown.onValueChanged.AddListener((value) => setter(enumValues[value]));
    }
  }
}
