/*
 * Extension method that reports whether every condition in a list has IsMet set, treating an empty
 * list as met.
 */
namespace NetworkProtocol.Quests
{
  using System.Collections.Generic;
  using Thrift;

  public static class ConditionInstanceExt
  {
    public static bool IsAllMet(this List<ConditionInstance> instances)
    {
      if (instances.Count == 0) {
        return true;
      }
      foreach (ConditionInstance conditionInstance in instances) {
        // Returns at the first unmet condition without checking the rest.
        if (!conditionInstance.IsMet) {
          return false;
        }
      }
      return true;
    }
  }
}
