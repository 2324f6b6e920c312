/*
 * Maps each achievement category to a widget set in the inspector, sets those widgets up from a
 * tab cache, and turns a widget's selection back into its category for the screen controller.
 * Awake builds the table and finds the parent screen controller, so Init, the indexer and
 * OnCategorySelect all rely on Awake having run first.
 */
using System;
using System.Linq;
using UnityEngine;

public class AchievementsGroupTotalController : MonoBehaviour
{
  #region Nested classes

  private struct CategoryPair
  {
    public AchievementsManager.Category Category;
    public AchievementsWidgetCategoryController Controller;
  }

  #endregion

  #region Properties

  public AchievementsWidgetCategoryController this[AchievementsManager.Category category]
  {
    // FirstOrDefault on a struct array returns a default pair when nothing matches, so an unknown
    // category and All both give a null controller.
    get { return _map.FirstOrDefault(a => a.Category == category).Controller; }
  }

  public AchievementsScreenController ScreenController { get; private set; }

  #endregion

  #region Public methods

  public void Init(AchievementsScreenController.ITabCache cache)
  {
    Array.ForEach(_map, a =>
    {
      // Unity's bool check on the controller skips the All entry and any field left unassigned in
      // the inspector.
      if (a.Controller) a.Controller.Init(cache, a.Category);
    });
  }

  #endregion

  #region Private members

  [SerializeField]
  private AchievementsWidgetCategoryController _lifetime;
  [SerializeField]
  private AchievementsWidgetCategoryController _combat;
  [SerializeField]
  private AchievementsWidgetCategoryController _social;
  [SerializeField]
  private AchievementsWidgetCategoryController _kill;
  [SerializeField]
  private AchievementsWidgetCategoryController _collection;
  [SerializeField]
  private AchievementsWidgetCategoryController _special;

  private CategoryPair[] _map;

  #endregion

  #region MonoBehaviour

  private void Awake()
  {
    _map = new[]{
      new CategoryPair{Category = AchievementsManager.Category.All, Controller = null},
      new CategoryPair{Category = AchievementsManager.Category.Lifetime, Controller = _lifetime},
      new CategoryPair{Category = AchievementsManager.Category.Combat, Controller = _combat},
      new CategoryPair{Category = AchievementsManager.Category.Social, Controller = _social},
      new CategoryPair{Category = AchievementsManager.Category.Kill, Controller = _kill},
      new CategoryPair{Category = AchievementsManager.Category.Collection, Controller = _collection},
      new CategoryPair{Category = AchievementsManager.Category.Special, Controller = _special},
    };

    ScreenController = transform.GetComponentInParent<AchievementsScreenController>();
  }

  #endregion

  #region Public methods

  public void OnCategorySelect(AchievementsWidgetCategoryController source)
  {
    // A null source matches the All entry first, since its Controller is null; a source that
    // matches no entry gives the enum's default value.
    ScreenController.OnCategorySelect(_map.FirstOrDefault(a => ReferenceEquals(a.Controller, source)).Category);
  }

  #endregion
}
