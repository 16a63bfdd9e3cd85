/*
 * Lays out children in a two-column grid of pairs. Each even-index child starts a new row in the
 * left column, and the odd-index child after it sits to its right.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Controls
{
  internal class ColumnWrapPanel : WrapPanel
  {
    protected override Size ArrangeOverride(Size finalSize)
    {
      // The left column is as wide as the larger of 40% of the available width and the widest
      // even-index child. With a width of 500 and left children 150 and 250 wide, it is 250, so
      // right-hand children start at x=250.
      double columnMaxWidth = finalSize.Width * 0.40;
      UIElementCollection children = InternalChildren;

      int rowsIndex = 0;
      int elementsInRow = 0;

      for (int i = 0; i < children.Count; i++)
      {
        if (i % 2 == 0)
          columnMaxWidth = Math.Max(children[i].DesiredSize.Width, columnMaxWidth);
      }
      for (int childIndex = 0, childesCount = children.Count; childIndex < childesCount; childIndex++)
      {
        UIElement element = children[childIndex];

        if (childIndex % 2 == 0 && childIndex > 0)
        {
          elementsInRow = 0;
          rowsIndex++;
        }

        double elementXOffset = elementsInRow * columnMaxWidth;
        // The row offset uses the current child's own height, so rows line up only when all
        // children share one height.
        double elementYOffset =  rowsIndex * element.DesiredSize.Height;

        if (elementsInRow > 0 && elementXOffset < columnMaxWidth)
          elementXOffset = columnMaxWidth;

        Rect childRect = new Rect(elementXOffset, elementYOffset, element.DesiredSize.Width,
                                 element.DesiredSize.Height);

        element.Arrange(childRect);

        elementsInRow++;
      }

      return finalSize;
    }
    }
}
