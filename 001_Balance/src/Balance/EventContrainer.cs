/*
 * Creates a battle event at runtime from a stored type name, using that type's parameterless
 * constructor.
 */
namespace Balance
{
    using System;

    [Serializable]
    public class EventContrainer
    {
        public string typeName;

        public BattleEvent GenerateEvent()
        {
            var type = Type.GetType(typeName);
            return Activator.CreateInstance(type) as BattleEvent;
        }

    }
}
