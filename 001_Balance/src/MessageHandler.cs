/*
 * Sends each MessageEvent to the battle log module by its Unity LogType: Log as info, Warning as
 * warning, and Error and every other type as error. It yields no battle events.
 */
using System.Collections.Generic;
using UnityEngine;

public class MessageHandler : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(MessageEvent ev)
    {
        switch (ev.type)
        {
            case LogType.Error:
                LogModule<LogModuleConfigs.Battle>.e(ev.message);
                break;
            case LogType.Log:
                LogModule<LogModuleConfigs.Battle>.i(ev.message);
                break;
            case LogType.Warning:
                LogModule<LogModuleConfigs.Battle>.w(ev.message);
                break;
            default:
                 LogModule<LogModuleConfigs.Battle>.e(ev.message);
                break;
        }

        yield break;
    }
}
