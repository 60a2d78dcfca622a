/*
 * A confirmation popup that maps its styling properties onto named elements of its XAML layout and
 * fills its title, body and button row from code. The center grid's rows take the title (rows 0
 * and 1), body (row 2), divider line (row 3) and button row (row 4). SetSelect reads the divider
 * thickness and color when it builds the button row. The divider setters restyle separators that
 * already exist, so either order works. Any button passed to SetSelect detaches the whole view
 * from its parent layout when clicked.
 */
using System;
using System.Collections.Generic;

using Xamarin.Forms;

namespace MobileFrontend.Screen.ConfirmView
{
  /// <summary>
  /// 確認ビュー
  /// </summary>
  public partial class ConfirmView : ContentView
  {
    /// <summary>
    /// ウィンドウ幅
    /// </summary>
    public double WindowWidth
    {
      // Reads the laid-out width plus the border, and writes a width request minus the border. For
      // example, with BorderThickness 2, setting 300 requests 298 for the grid.
      get { return this.fCenterGrid.Width + this.BorderThickness; }
      set { this.fCenterGrid.WidthRequest = value - this.BorderThickness; }
    }

    /// <summary>
    /// ボーダーカラー
    /// </summary>
    public Color BorderColor
    {
      get { return this.fBorderFrame.BackgroundColor; }
      set
      {
        this.fBorderFrame.BackgroundColor = value;
        this.fTitleFrame.BackgroundColor = value;
        this.fTitleFrameAmend.BackgroundColor = value;
      }
    }

    /// <summary>
    /// コーナー半径
    /// </summary>
    public float CornerRadius
    {
      get { return this.fBorderFrame.CornerRadius; }
      set
      {
        this.fBorderFrame.CornerRadius = value;
        this.fTitleFrame.CornerRadius = value;
        this.fBodyFrame.CornerRadius = value;
      }
    }

    /// <summary>
    /// ボーダー太さ
    /// </summary>
    public double BorderThickness
    {
      // The thickness is stored as a uniform negative margin, so the border frame extends outward
      // past the content by that amount. Setting 3 gives a margin of -3 on every side, and reading
      // the bottom back yields 3.
      get { return Math.Abs(this.fBorderFrame.Margin.Bottom); }
      set { this.fBorderFrame.Margin = new Thickness(-value); }
    }

    /// <summary>
    /// タイトルエリア高さ
    /// </summary>
    public double TitleAreaHeight
    {
      // The title height is split evenly across two rows: setting 60 gives each row 30. Reading
      // sums the two values, which only means pixels while both heights are absolute.
      get { return this.fCenterGrid.RowDefinitions[0].Height.Value + this.fCenterGrid.RowDefinitions[1].Height.Value; }
      set
      {
        var height = new GridLength(value / 2);
        this.fCenterGrid.RowDefinitions[0].Height = height;
        this.fCenterGrid.RowDefinitions[1].Height = height;
      }
    }

    /// <summary>
    /// 選択エリア高さ
    /// </summary>
    public double SelectAreaHeight
    {
      get { return this.fCenterGrid.RowDefinitions[4].Height.Value; }
      set { this.fCenterGrid.RowDefinitions[4].Height = new GridLength(value); }
    }

    /// <summary>
    /// ボディエリア最小高さ
    /// </summary>
    public double BodyAreaMinHeight { get; set; } = 80;

    /// <summary>
    /// ボディエリアパディング
    /// </summary>
    public Thickness BodyAreaPadding
    {
      get { return this.fBodyLayout.Padding; }
      set { this.fBodyLayout.Padding = value; }
    }

    /// <summary>
    /// 背景マスク色
    /// </summary>
    public Color BackgroundMaskColor
    {
      get { return this.fMainGrid.BackgroundColor; }
      set { this.fMainGrid.BackgroundColor = value; }
    }

    /// <summary>
    /// ボディ背景色
    /// </summary>
    public Color BodyBackgroundColor
    {
      get { return this.fBodyFrame.BackgroundColor; }
      set { this.fBodyFrame.BackgroundColor = value; }
    }

    /// <summary>
    /// 下部分割線太さ
    /// </summary>
    public double DividinLineThickness
    {
      get { return this.fCenterGrid.RowDefinitions[3].Height.Value; }
      set
      {
        // Row 3 holds the horizontal divider. Absolute-width columns in the button row are the
        // vertical separators that SetSelect adds, so they are resized too. The star-width button
        // columns are skipped.
        var height = new GridLength(value);
        this.fCenterGrid.RowDefinitions[3].Height = height;
        foreach (var column in this.fSelectLayout.ColumnDefinitions)
        {
          if (column.Width.IsAbsolute)
          {
            column.Width = height;
          }
        }
      }
    }

    /// <summary>
    /// 下部分割線色
    /// </summary>
    public Color DividinLineColor
    {
      get { return this.fDividinLine.BackgroundColor; }
      set
      {
        this.fDividinLine.BackgroundColor = value;
        // The color also reaches every BoxView separator already in the button row.
        foreach (var child in this.fSelectLayout.Children)
        {
          var box = child as BoxView;
          if (box != null)
          {
            box.BackgroundColor = value;
          }
        }
      }
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ConfirmView()
    {
      this.InitializeComponent();
    }


    /// <summary>
    /// タイトルレイアウトビューをセット
    /// </summary>
    /// <param name="view"></param>
    public void SetTitle(View view)
    {
      // Replaces any previous title content instead of stacking views.
      this.fTitleLayout.Children.Clear();
      this.fTitleLayout.Children.Add(view);
    }

    /// <summary>
    /// ボディレイアウトにビューをセット
    /// </summary>
    /// <param name="allView"></param>
    public void SetBody(List<View> allView)
    {
      this.fBodyLayout.Children.Clear();
      foreach (var view in allView)
      {
        this.fBodyLayout.Children.Add(view);
      }
    }

    /// <summary>
    /// 選択ボタンレイアウトにビューをセット
    /// </summary>
    /// <param name="allButton"></param>
    public void SetSelect(List<Button> allButton)
    {
      // The button row is rebuilt from scratch on each call. Columns alternate between a
      // star-width button column and an absolute-width separator. For three buttons this gives
      // five columns: buttons in columns 0, 2 and 4, and separators in 1 and 3. An empty list
      // leaves no columns.
      this.fSelectLayout.Children.Clear();
      this.fSelectLayout.ColumnDefinitions.Clear();

      var spaceLength = new GridLength(this.DividinLineThickness);
      var sectionLength = new GridLength(1, GridUnitType.Star);
      Button button = null;
      for (int i = 0; i < allButton.Count; i++)
      {
        button = allButton[i];
        button.BackgroundColor = Color.Transparent;
        // Clicking closes the view. Any handlers the caller attached to the button also run.
        button.Clicked += (sender, e) => { this.closePage(); };

        // ボタン
        this.fSelectLayout.Children.Add(button);
        this.fSelectLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = sectionLength });
        Grid.SetColumn(button, i * 2);

        // Stopping after the last button keeps a separator from trailing at the right edge.
        if (i == allButton.Count - 1)
        {
          break;
        }

        // 縦の分割線
        var box = new BoxView { Color = this.DividinLineColor };
        this.fSelectLayout.Children.Add(box);
        this.fSelectLayout.ColumnDefinitions.Add(new ColumnDefinition { Width = spaceLength });
        Grid.SetColumn(box, i * 2 + 1);
      }
    }

    /// <summary>
    /// ボディレイアウトのサイズ変更イベント
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void onBodyLayoutSizeChanged(object sender, EventArgs e)
    {
      // When the body content is shorter than BodyAreaMinHeight (80 by default), row 2 is pinned
      // to that height. Otherwise it is set to Auto, so the row grows with its content.
      if (this.fBodyLayout.Height < this.BodyAreaMinHeight)
      {
        this.fCenterGrid.RowDefinitions[2].Height = new GridLength(this.BodyAreaMinHeight);
      }
      else
      {
        this.fCenterGrid.RowDefinitions[2].Height = new GridLength(0, GridUnitType.Auto);
      }
    }

    /// <summary>
    /// ページを閉じる
    /// </summary>
    private void closePage()
    {
      // The view is removed only when its parent is a Layout<View>. Under any other parent,
      // closing does nothing.
      if (this.Parent is Layout<View>)
      {
        (this.Parent as Layout<View>).Children.Remove(this);
      }
    }
  }
}
