/*
 * On wake, finds the enclosing AchievementsScreenController and wraps each direct child of this
 * object's transform in a Group, which asks that screen controller to create three achievement
 * widgets inside that child.
 */
using System.Linq;
using UnityEngine;

public class AchievementsGroupSetController : MonoBehaviour
{
  #region Nested classes

  public class Group
  {
    #region Properties

    public AchievementsWidgetController Bronze { get; private set; }
    public AchievementsWidgetController Silver { get; private set; }
    public AchievementsWidgetController Gold { get; private set; }

    #endregion

    #region Private members

    private RectTransform _group;

    #endregion

    #region Construction

    public Group(RectTransform group, AchievementsScreenController screenController)
    {
      _group = group;

      // The three widgets are requested in bronze, silver, gold order under the same group
      // transform.
      Bronze = screenController.CreateWidget<AchievementsWidgetController>(_group, false);
      Silver = screenController.CreateWidget<AchievementsWidgetController>(_group, false);
      Gold = screenController.CreateWidget<AchievementsWidgetController>(_group, false);
    }

    #endregion
  }

  #endregion

  #region Private members

  private Group[] _group;

  private AchievementsScreenController _screenController;

  #endregion

  #region MonoBehaviour

  private void Awake()
  {
    // This must run before the query below, because each Group needs the screen controller when it
    // is built.
    _screenController = GetComponentInParent<AchievementsScreenController>();

    // ToArray runs the query at once, so every widget exists by the end of Awake, and children
    // added later get no Group.
    _group = transform
      .Cast<RectTransform>()
      .Where(a => !ReferenceEquals(null, a))
      .Select(a => new Group(a, _screenController)).ToArray();
  }

  #endregion
}
