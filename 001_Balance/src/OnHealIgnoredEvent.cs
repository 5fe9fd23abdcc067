/*
 * Plain stat-change event for an ignored heal, adding no members.
 */
using Balance;

public class OnHealIgnoredEvent : StatChangeEvent<OnHealIgnoredEvent>
{
   
}
