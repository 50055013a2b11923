/*
 * Enlarges an image to a target size while keeping most of its pixels unscaled. In each direction,
 * one line of pixels at the widen index is stretched to fill the extra room, and the parts before
 * and after it are copied at their own size. ScaleImage runs the width pass, then runs the height
 * pass on its result and disposes the intermediate bitmap. If a direction is already at least the
 * target size, that pass just resizes the whole image along it.
 */
using System;
using System.Drawing;

using SportsDriveRecorder.Const;

namespace SportsDriveRecorder.Util
{
    class ImageUtil
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private ImageUtil()
        {
        }

        #endregion

        #region メソッド (1) パブリック メソッド

        public static Bitmap ScaleImage(Image src, Size drawSize, int widenX, int widenY)
        {
            if (src == null)
            {
                return null;
            }

            // The width pass keeps the source height, so the height pass gets the widened image
            // and changes only its height; the caller owns the returned Bitmap.
            using (Bitmap temp = ScaleImageWidth(src, drawSize.Width, widenX))
            {
                return ScaleImageHeight(temp, drawSize.Height, widenY);
            }
        }

        private static Bitmap ScaleImageWidth(Image src, int drawWidth, int widenX)
        {
            if (src == null)
            {
                return null;
            }

            // The new bitmap has the target width and the source height.
            Bitmap bitmap = new Bitmap(drawWidth, src.Height);

            if (src.Width < drawWidth)
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    int boxWidth;
                    if (widenX < 0 && widenX >= src.Width)
                    {
                        boxWidth = 0;
                    }
                    else
                    {
                        boxWidth = 1;
                    }

                    // Example: source width 10, target 30, widenX 4 gives startIndex 4 and
                    // endIndex 10 - 1 - 4 = 5. Column 4 is stretched into x 4 to 24 (width 21),
                    // columns 0-3 go to x 0-3 and columns 5-9 to x 25-29.
                    int center = boxWidth;
                    int startIndex = Math.Max(widenX, 0);
                    int endIndex = src.Width - center - startIndex;

                    if (center > 0)
                    {
                        Rectangle srcRect = new Rectangle(widenX, 0, center, src.Height);
                        Rectangle destRect = new Rectangle(startIndex, 0, bitmap.Width - startIndex - endIndex, bitmap.Height);
                        g.DrawImage(src, destRect, srcRect, GraphicsUnit.Pixel);
                    }

                    if (startIndex > 0)
                    {
                        Rectangle srcRectStart = new Rectangle(0, 0, startIndex, src.Height);
                        Rectangle destRectStart = new Rectangle(0, 0, startIndex, bitmap.Height);
                        g.DrawImage(src, destRectStart, srcRectStart, GraphicsUnit.Pixel);
                    }

                    if (endIndex > 0)
                    {
                        Rectangle srcRectEnd = new Rectangle(startIndex + center, 0, endIndex, src.Height);
                        Rectangle destRectEnd = new Rectangle(bitmap.Width - endIndex, 0, endIndex, bitmap.Height);
                        g.DrawImage(src, destRectEnd, srcRectEnd, GraphicsUnit.Pixel);
                    }
                }
            }
            else
            {
                // The source is already as wide or wider, so the whole image is drawn into the
                // target width.
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.DrawImage(src, 0, 0, drawWidth, src.Height);
                }
            }

            return bitmap;
        }

        private static Bitmap ScaleImageHeight(Image src, int drawHeight, int widenY)
        {
            if (src == null)
            {
                return null;
            }

            Bitmap bitmap = new Bitmap(src.Width, drawHeight);

            if (src.Height < drawHeight)
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    int boxHeight;
                    if (widenY < 0 && widenY >= src.Height)
                    {
                        boxHeight = 0;
                    }
                    else
                    {
                        boxHeight = 1;
                    }

                    // Same layout as the width pass, on rows: source height 8, target 20, widenY 2
                    // gives endIndex 5, so row 2 fills y 2 to 14, rows 0-1 stay at y 0-1 and rows
                    // 3-7 go to y 15-19.
                    int center = boxHeight;
                    int startIndex = Math.Max(widenY, 0);
                    int endIndex = src.Height - center - startIndex;

                    // 縦余白
                    if (center > 0)
                    {
                        Rectangle srcRect = new Rectangle(0, widenY, src.Width, center);
                        Rectangle destRect = new Rectangle(0, startIndex, bitmap.Width, bitmap.Height - startIndex - endIndex);
                        g.DrawImage(src, destRect, srcRect, GraphicsUnit.Pixel);
                    }

                    if (startIndex > 0)
                    {
                        Rectangle srcRectStart = new Rectangle(0, 0, src.Width, startIndex);
                        Rectangle destRectStart = new Rectangle(0, 0, bitmap.Width, startIndex);
                        g.DrawImage(src, destRectStart, srcRectStart, GraphicsUnit.Pixel);
                    }

                    if (endIndex > 0)
                    {
                        Rectangle srcRectEnd = new Rectangle(0, startIndex + center, src.Width, endIndex);
                        Rectangle destRectEnd = new Rectangle(0, bitmap.Height - endIndex, bitmap.Width, endIndex);
                        g.DrawImage(src, destRectEnd, srcRectEnd, GraphicsUnit.Pixel);
                    }
                }
            }
            else
            {
                // The source is already as tall or taller, so the whole image is drawn at the
                // target height.
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.DrawImage(src, 0, 0, src.Width, drawHeight);
                }
            }

            return bitmap;
        }

        #endregion
    }

}
