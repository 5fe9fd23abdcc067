/*
 * Ticket item with a fixed description key and default behaviour otherwise.
 */
using UnityEngine;

namespace Balance
{
    public class TicketItem : Item
    {
        public override string Description { get { return LC.T("ticket_description"); } }
    }
}
