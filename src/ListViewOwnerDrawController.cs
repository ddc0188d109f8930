using System.Drawing;
using System.Windows.Forms;

using RALRATRO.Core.Playlist;

/// <summary>
/// Расширение для компонента <see cref="ListView"/>.
/// </summary>
internal sealed class ListViewOwnerDrawController
{
    #region Поля.

    /// <summary>
    /// The control is supplied by the caller. Handlers attached in Initialize are never detached,
    /// so this controller stays reachable for as long as the control lives.
    /// </summary>
    private ListView listView;

    private PlaylistWrapper playlist;

    #endregion

    #region Конструктор.

    /// <summary>
    /// Создает расширение для компонента <see cref="ListView"/>.
    /// </summary>
    /// <param name="listView">Компонент <see cref="ListView"/>.</param>
    /// <param name="playlist">Плейлист.</param>
    public ListViewOwnerDrawController(ListView listView, PlaylistWrapper playlist)
    {
        this.listView = listView;
        this.playlist = playlist;

        // Must run after both fields are assigned, because every handler it attaches reads them.
        this.Initialize();
    }

    #endregion

    #region Методы.

    /// <summary>
    /// Инициализация.
    /// </summary>
    private void Initialize()
    {
        // Отрисовка элементов.
        this.listView.OwnerDraw = true;
        // In Details view, owner-drawn rows are painted cell by cell through DrawSubItem.
        // Background, icon, focus frame and text for every column all come from
        // ListView_DrawSubItem.
        this.listView.DrawSubItem += new DrawListViewSubItemEventHandler(this.ListView_DrawSubItem);

        // Отрисовка заголовка.
        this.listView.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.ListView_DrawColumnHeader);

        // Обработка события при наведении мыши на элемент.
        this.listView.MouseMove += new MouseEventHandler(this.ListView_MouseMove);

        // Обработка события при нажатии левой кнопки мыши на элемент.
        this.listView.MouseUp += new MouseEventHandler(this.ListView_MouseUp);
    }

    /// <summary>
    /// Событие от мыши при наведении на элемент.
    /// </summary>
    /// <param name="sender">Отправитель.</param>
    /// <param name="e">Данные.</param>
    private void ListView_MouseMove(object sender, MouseEventArgs e)
    {
        ListView lv = this.listView;

        int x = e.X;
        int y = e.Y;

        // Получение активного элемента.
        ListViewItemExt item = (ListViewItemExt)lv.GetItemAt(x, y);

        // Если элемент выделен и еще не помечен, то перерисовывается и помечается.
        if (item != null && item.Selected && item.State == null)
        {
            // Setting State to 1 after invalidating means later moves over the same item no longer
            // repaint it. Nothing in this class clears State, so each item is invalidated this way
            // at most once.
            this.listView.Invalidate(item.Bounds);
            item.State = 1;
        }
    }

    /// <summary>
    /// Событие от мыши при нажатии левой кнопки мыши на элемент.
    /// </summary>
    /// <param name="sender">Отправитель.</param>
    /// <param name="e">Данные.</param>
    private void ListView_MouseUp(object sender, MouseEventArgs e)
    {
        ListView lv = this.listView;

        // X is fixed near the left edge so that a click anywhere along a row, including past the
        // last column, still hits that row by its height. GetItemAt with an X outside the columns
        // would return null.
        int x = 5;
        int y = e.Y;

        // Получение активного элемента.
        ListViewItem item = lv.GetItemAt(x, y);

        // Если элемент найден, то выделяется.
        if (item != null)
        {
            // Setting Focused as well as Selected is what makes DrawFocusRectangle draw the frame
            // around the clicked row.
            item.Selected = true;
            item.Focused = true;
        }
    }

    /// <summary>
    /// Отрисовка элемента.
    /// </summary>
    /// <param name="sender">Отправитель.</param>
    /// <param name="e">Данные.</param>
    private void ListView_DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
    {
        // The background, highlight, focus frame and icon are drawn once per row, with the first
        // column. The other columns only add their text on top.
        if (e.ColumnIndex == 0)
        {
            // These bounds span the whole row, not just this cell, so the highlight covers every
            // column. The left 20 px are left to the icon. For example, item bounds X=0, W=300
            // become X=20, W=280, and the right edge stays at 300.
            Rectangle bounds = this.GetListItemBounds(e);

            if (e.Item.Selected)
            {
                // Selected rows get the highlight fill even when the item is not focused. Only the
                // frame depends on focus.
                e.Graphics.FillRectangle(SystemBrushes.Highlight, bounds);
                this.DrawFocusRectangle(bounds, e);
            }
            else
            {
                e.DrawBackground();
            }

            // The icon is drawn after the background or highlight so that the fill does not paint
            // over it.
            this.DrawImage(e);
        }

        this.DrawText(e);
    }

    /// <summary>
    /// Отрисовка иконки.
    /// </summary>
    /// <param name="e">Данные.</param>
    private void DrawImage(DrawListViewSubItemEventArgs e)
    {
        if (e.Item.ImageList != null && e.Item.ImageIndex > -1)
        {
            Rectangle bounds = e.Bounds;
            // The icon starts 4 px into the cell at its own size. Text in the first column begins
            // 20 px in, past the icon.
            bounds.X += 4;
            // The image list hands out a new copy of the image on each call.
            using (Image image = e.Item.ImageList.Images[e.Item.ImageIndex])
            {
                e.Graphics.DrawImage(image, bounds.Location);
            }
        }
    }

    /// <summary>
    /// Отрисовка текста.
    /// </summary>
    /// <param name="e">Данные.</param>
    private void DrawText(DrawListViewSubItemEventArgs e)
    {
        // Стиль текста в элементе.
        TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.WordEllipsis;

        switch (e.Header.TextAlign)
        {
            case HorizontalAlignment.Center: flags |= TextFormatFlags.HorizontalCenter; break;
            case HorizontalAlignment.Right: flags |= TextFormatFlags.Right; break;
        }

        // Координаты ячейки списка.
        Rectangle bounds = e.Bounds;
        if (e.ColumnIndex == 0)
        {
            // This 20 px shift matches GetListItemBounds, so first-column text starts where the
            // highlight starts. For example, a cell at X=0, W=120 gives text at X=20, W=100, and
            // then X=19 after the shift below.
            bounds.X += 20;
            bounds.Width -= 20;
        }

        // Every column's text is moved 1 px to the left, including the first column after its 20
        // px indent.
        bounds.X -= 1;

        // Цвет текста и шрифт.
        Color foreColor = (e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused && e.Item.Selected ?
            SystemColors.HighlightText :
            e.ItemIndex == -1 ? e.Item.ForeColor : e.SubItem.ForeColor;

        // With ItemIndex -1 there is no usable subitem, so the item's own font and text are used
        // instead.
        Font font = e.ItemIndex == -1 ? e.Item.Font : e.SubItem.Font;

        // Текущий элемент плейлиста выводится жирным шрифтом.
        bool isCurrent = false;
        if (e.Item.Tag != null)
        {
            // Tag must be null or a MediaItem. Any other object makes this cast throw inside the
            // paint handler.
            MediaItem mediaItem = (MediaItem)e.Item.Tag;
            isCurrent = mediaItem.GetId() == this.playlist.GetSelectedId();
        }

        if (isCurrent)
        {
            // The now-playing row is drawn in bold in every column, because this check runs for
            // each cell of that row.
            font = new Font(font, FontStyle.Bold);
        }

        // Отрисовка текста.
        string text = e.ItemIndex == -1 ? e.Item.Text : e.SubItem.Text;
        TextRenderer.DrawText(e.Graphics, text, font, bounds, foreColor, flags);
        if (isCurrent)
        {
            font.Dispose();
        }
    }

    /// <summary>
    ///  Отрисовка расширенного текста.
    /// </summary>
    /// <param name="e">Данные.</param>
    /// <param name="flags">Стиль текста в элементе.</param>
    private void DrawText(DrawListViewSubItemEventArgs e, TextFormatFlags flags)
    {
        string subItemText;

        // Get the appropriate sub item text.
        if (e.ItemIndex == -1)
        {
            subItemText = e.Item.Text;
        }
        else
        {
            subItemText = e.SubItem.Text;
        }

        // Get the subitem font and text color
        Font font = e.ItemIndex == -1 ? e.Item.Font : e.SubItem.Font;
        Color foreColor = e.ItemIndex == -1 ? e.Item.ForeColor : e.SubItem.ForeColor;

        // Calculate the width of the indent string.
        int width = TextRenderer.MeasureText(" (Нет)", font).Width;

        // Calculate the rendering cell area.
        Rectangle rect = Rectangle.Inflate(e.Bounds, -width, 0);

        // Draw(Render) the Text using the TextRenderer.
        // We pass our subitem font to the renderer.
        TextRenderer.DrawText(e.Graphics, subItemText, font, rect, foreColor, flags);
    }

    /// <summary>
    /// Отрисовка прямоугольника вокруг выделеного элемента.
    /// </summary>
    /// <param name="bounds">Координаты ячейки списка.</param>
    /// <param name="e">Данные.</param>
    private void DrawFocusRectangle(Rectangle bounds, DrawListViewSubItemEventArgs e)
    {
        // The frame appears only on the item that currently holds the focus state. Other selected
        // rows get the fill without a frame.
        if ((e.ItemState & ListViewItemStates.Focused) == ListViewItemStates.Focused)
        {
            Graphics g = e.Graphics;
            ControlPaint.DrawFocusRectangle(g, bounds, e.Item.ForeColor, e.Item.BackColor);
        }
    }

    /// <summary>
    /// Возвращает координаты ячейки списка.
    /// </summary>
    /// <param name="e">Данные.</param>
    /// <returns>Координаты ячейки списка.</returns>
    private Rectangle GetListItemBounds(DrawListViewSubItemEventArgs e)
    {
        // Using e.Item.Bounds rather than e.Bounds is what lets one call from column 0 cover the
        // whole row.
        Rectangle bounds = e.Item.Bounds;
        bounds.X += 20;
        bounds.Width -= 20;
        return bounds;
    }

    /// <summary>
    /// Отрисовка заголовка.
    /// </summary>
    /// <param name="sender">Отправитель.</param>
    /// <param name="e">Данные.</param>
    private void ListView_DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
    {
        // Only rows are custom drawn. Column headers keep the system's default look.
        e.DrawDefault = true;
    }

    #endregion
}
