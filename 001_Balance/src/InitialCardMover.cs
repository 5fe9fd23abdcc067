/*
 * On game start, reveals the cards one group at a time. Cards are grouped by the configured line
 * number of their range, and the groups are taken in ascending order. Each card is first snapped
 * to the group anchor, then a camera zoom move is yielded with a vertical offset from GetYOffset.
 * After that the card is moved out to its slot, shifted sideways by GetXOffset and vertically by
 * its range, and a Reveal visual event is yielded. Between groups the anchor moves vertically, its
 * x alternates half a card width to either side, and the camera offset is reset.
 */
using System.Collections.Generic;
using DG.Tweening;
using System.Linq;

public class InitialCardMover : BattleEventHandler
{
    [SimEventHandler]
    public IEnumerable<BattleEvent> Handle(GameStartEvent ev)
    {
        // Horizontal center of the play area, for example minx 2 and maxx 10 give middleWidth 4
        // and centerWidth 6.
        float middleWidth = (float) (SimContext.area.maxx - SimContext.area.minx)/2;
        float centerWidth = middleWidth + SimContext.area.minx;

        // Vertical center in line units, for example minLines 1 and maxLines 3 give 3 lines,
        // middleHeight 1 and centerHeight 2.
        int linesCount = B.battleSettings.maxLines - B.battleSettings.minLines + 1;
        float middleHeight = (float) (linesCount - 1)/2;
        float centerHeight = middleHeight + B.battleSettings.minLines;

        float x = centerWidth;
        float y = centerHeight;
        // Any range other than Middle or Long falls into the melee line group; ToList fixes the
        // groups so the repeated Count() below counts the list.
        var cardsGroupedByLines = SimContext.allCardsInOrder.GroupBy(c => RangeLines(c.cardInstance.card.range)).OrderBy(c => c.Key).ToList();
        var inverted = false;
        foreach (var lineCardsGroup in cardsGroupedByLines)
        {
            var cardOnLine = lineCardsGroup.OrderBy(c => c.RangeLines).ToList();
            int index = 0;
            bool sameSet = false;
            foreach (var card in cardOnLine)
            {
                // Snaps the card to the group anchor before the camera zoom; it is moved out to
                // its own slot only after the zoom has been yielded.
                card.SetPosition(x, y, 0, true, -1);
                var offset = GetYOffset(index, cardOnLine.Count, cardsGroupedByLines.Count(), sameSet);

                // The second argument is 2/linesCount, for example about 0.67 with 3 lines, and
                // the GetYOffset result is passed as the fourth argument.
                yield return new CameraZoomMove(SimContext.GetCameraTarget(), ((float)1/linesCount*2), 0, offset, 0.5f, Ease.OutCubic);

                card.SetPosition(x + GetXOffset(index, cardOnLine.Count), y + RangeLinesToPosition(card.cardInstance.card.range), 0, true, 0);
                yield return new BattleVisualEvent(card.visualState, VisualEvents.Reveal);
                index++;
            }

            // The next group's anchor is mirrored about centerHeight using the first card's range,
            // which stands for the whole group.
            y = centerHeight - RangeLinesToPosition(cardOnLine.First().cardInstance.card.range);
            inverted = !inverted;
            // Alternates the next group's anchor half a card width to the right, then to the left,
            // starting with the second group.
            x = centerWidth +(inverted ? B.battleSettings.cardWidth /2: -B.battleSettings.cardWidth/2);

            // Zooms the camera again with a zero offset once every card in the group has been
            // revealed.
            yield return new CameraZoomMove(SimContext.GetCameraTarget(), ((float)1 / linesCount * 2), 0, 0, 0.5f, Ease.OutCubic);
        }
    }

    /// <summary>
    /// Maps a range to its configured line number; any range other than Middle or Long gets
    /// meleeRange.
    /// </summary>
    public int RangeLines(Balance.Range range)
    {
        switch (range)
        {
            case Balance.Range.Middle:
                return B.battleSettings.middleRange;
            case Balance.Range.Long:
                return B.battleSettings.longRange;
            default:
                return B.battleSettings.meleeRange;
        }
    }

    /// <summary>
    /// Puts even indexes to the left and odd indexes to the right with 10% spacing; with cardWidth
    /// 2 and count 3 the offsets are 0, 2.2 and -2.2, and with count 2 they are -1.1 and 1.1.
    /// </summary>
    private float GetXOffset(int index, int count)
    {
        const float groupOffset = 1.1f;
        var xOffset = B.battleSettings.cardWidth * ((count%2 == 0 ? index : index + 1)/2) * groupOffset;
        if (count%2 == 0)
        {
            xOffset += (float)B.battleSettings.cardWidth/2*groupOffset;
        }

        return xOffset*(index%2 != 0 ? 1 : -1);
    }

    /// <summary>
    /// Integer result that alternates sign by index parity, with the index shifted by one when
    /// count is even; with heightOffset 1, cardHeight 4 and count 3, indexes 0, 1 and 2 give 2, 4
    /// and -2, and integer division truncates odd card heights.
    /// </summary>
    private int GetYOffset(int index, int count, int groupCount, bool sameCount)
    {
        if (count%2 == 0)
        {
            index++;
        }

        return 2*B.battleSettings.heightOffset + B.battleSettings.cardHeight*index/2*(index%2 != 0 ? 1 : -1) + B.battleSettings.cardHeight/2*(!sameCount ? 0 : -1);
    }
}
