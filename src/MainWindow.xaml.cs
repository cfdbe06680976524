/*
 * Searchable list of Termine records: a search box filters names, matches appear as clickable
 * cards in MainPanel, and clicking a card opens a Tab that fills the detail card with name,
 * description and image. outputSearchData reads the TextSearch and limit fields on every refresh.
 * When the query changes, callers clear MainPanel first. Scrolling only raises the limit, and
 * cards already shown are skipped. When nothing matches, an error card offers the closest name
 * found by AutoCorrection.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SQLite;
using System.Linq;
using System.Diagnostics;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using MaterialDesignThemes.Wpf;

namespace DirectoryV02
{
    public partial class MainWindow : Window
    {
        AppContext db;
        /// <summary>
        /// Maximum rows fetched per query; starts at 10, grows by 6 each time the list reaches the
        /// bottom, and a new search does not reset it.
        /// </summary>
        int limit = 10;
        string TextSearch;
        public MainWindow()
        {
            // Times the start-up work and shows the elapsed time in a message box at the end.
            Stopwatch stopWatch = new Stopwatch();
            stopWatch.Start();
            db = new AppContext();
            TextSearch = "";
            InitializeComponent();
            // Expects a record with id 1; a tab is built for it and closed at once, and the detail
            // card its activation made visible is hidden again.
            Termine termine = db.Termines.Find(1);
            Tab tab = new Tab(1, termine.Name, termine.Description, termine.Img);
            tab.Close();
            TermineCard.Visibility = Visibility.Hidden;

            outputSearchData();
            stopWatch.Stop();
            MessageBox.Show(stopWatch.Elapsed.ToString());
        }
        /// <summary>
        /// Queries names with two LIKE patterns, the search lowercased and the same with its first
        /// letter capitalised, so "UPS" is sent as %ups% and %Ups%.
        /// </summary>
        private void outputSearchData() {
            //<--------Поиск по названию------------>
            SQLiteParameter LowerNameString = new SQLiteParameter("@LowerName", "%" + TextSearch.ToLower() + "%");
            SQLiteParameter LimitString = new SQLiteParameter("@limit", limit.ToString());
            SQLiteParameter UpperNameString;
            // With an empty search the lowercase pattern is "%%", which alone matches every
            // non-null name.
            if (TextSearch == "")
            {
                UpperNameString = new SQLiteParameter("@UpperName", "");
            }
            else
            {
                // Capitalises only the first character, e.g. "uPS 500" becomes "Ups 500"; the
                // check above guarantees there is one.
                StringBuilder UpperName = new StringBuilder(TextSearch.ToLower());
                UpperName[0] = char.ToUpper(UpperName[0]);
                UpperNameString = new SQLiteParameter("@UpperName", "%" + UpperName.ToString() + "%");
            }
            string SQLQuery = "SELECT * FROM Termines WHERE name LIKE @LowerName OR name LIKE @UpperName LIMIT @limit";
            var TermineQuery = db.Database.SqlQuery<Termine>(SQLQuery, LowerNameString, UpperNameString, LimitString);
            if (TermineQuery.Count() != 0)
            {
                foreach (Termine termine in TermineQuery) {
                    string Name = "C" + termine.id.ToString();
                    string LabelText = termine.Name;
                    // Cards are named "C" plus the record id and skipped if already present, so
                    // rerunning with a larger limit only appends the new rows.
                    if (LogicalTreeHelper.FindLogicalNode(MainPanel, Name) == null)
                    {
                        CreateTermineCard(Name, LabelText);
                    }
                }
            }
            else
            {
                CreateErrorCard();
            }
        }
        //---------Создание карточек---------//
        /* 
         * Создание карточек, описание карточки, описание лейбла.
         */
        private void CreateTermineCard(string Name, string LabelText)
        {
            // Result card: clicking opens the record via PanelTermines_Click, which reads the id
            // back from the card name; hovering tints it light grey and leaving restores white.
            Card card = new Card()
            {
                Name = Name,
                Margin = new Thickness(5, 10, 0, 0),
                Width = 505,
                Height = 80
        };
        card.MouseDown += PanelTermines_Click;
        card.MouseEnter += (object obj, MouseEventArgs evnt) =>
        {
            card.Background = new SolidColorBrush(Color.FromRgb(242, 242, 242));
        };
        card.MouseLeave += (object obj, MouseEventArgs evnt) =>
        {
            card.Background = new SolidColorBrush(Color.FromRgb(255, 255, 255));
        };
        Label NameLabel = new Label()
        {
            FontSize = 16,
            Content = LabelText,
            Margin = new Thickness(10, 7, 0, 0),
            Width = 500,
            Height = 60
            };
            MainPanel.Children.Add(card);
            card.Content = NameLabel;
        }
        /// <summary>
        /// The suggested name is kept in Tag for the click handler, and a card with the same Tag is
        /// not added twice, which matters when scrolling reruns a query with no results.
        /// </summary>
        private void CreateErrorCard() {
            AutoCorrection autoCorrection = new AutoCorrection();
            string LabelText;
            string Name = autoCorrection.returnSimilarString( TextSearch );
            if (!MainPanel.Children.OfType<Card>().Any(existing => Equals(existing.Tag, Name)))
            {
                LabelText = "По вашему запросу ничено не найдено.\nВозможно вы искали \"" + Name + "\".";
                Card card = new Card()
                {
                    Tag = Name,
                    Margin = new Thickness(5, 10, 0, 0),
                    Width = 505,
                    Height = 80,
                    Background = new SolidColorBrush(Color.FromArgb(255, 252, 129, 129))
                };
                card.MouseDown += SimStringLabel_Click;

                Label NameLabel = new Label()
                {
                    FontSize = 16,
                    Content = LabelText,
                    Margin = new Thickness(10, 10, 0, 0),
                    Width = 550,
                    Height = 70
                };
                MainPanel.Children.Add(card);
                card.Content = NameLabel;
            }
        }
        //---------Конечные функции---------//
        /* В данном регионе хранятся функции.
         * 
         * 1.MainWin_Closed - закрытие всех окон в случае закрытия основного 
        */
        private void MainWin_Closed(object sender, EventArgs e)
        {
            // Closing the main window closes every other open window of the application.
            foreach (Window win in App.Current.Windows){
                win.Close();
            }
        }
        private void SearchButton_Click(object sender, RoutedEventArgs e)
        {
            // The panel must be cleared first because outputSearchData only adds cards not yet
            // present; old results would otherwise remain.
            MainPanel.Children.Clear();
            TextSearch = SearchTextBox.Text;
            outputSearchData();
        }
        //---------Ошибка карточки---------//
        /* В данном реггионе хранятся коды функций, если при поиске происходила ошибка
         * например: при поиске пользователь ввел - UPS (505 Ah), при этом его в 
         * базе данных не существует, а при введенной UPS (500 Ah), то она там есть.
         */
        private void SimStringLabel_Click(object sender, RoutedEventArgs e)
        {
            // Only the suggestion card uses this handler, so the sender is a Card whose Tag holds
            // the suggested name.
            Card card = (Card)sender;
            SearchTextBox.Text = (string)card.Tag;
            TextSearch = SearchTextBox.Text;
            MainPanel.Children.Clear();
            outputSearchData();
        }
        //---------Поиск карточек---------//
        /* В данном реггионе хранятся функции работы с карточками, например: 
           * 
           * 1.PanelTermines_Click - функция клика по карточке.
        */
        #region Карточки
        private void PanelTermines_Click(object sender, RoutedEventArgs e)
        {

            Card card = (Card)sender;
            // Dropping the leading "C" from the card name gives the id, e.g. "C17" yields 17.
            int id = Convert.ToInt32(card.Name.Remove(0, 1));
            Termine termine = db.Termines.Find(id);
            // The Tab constructor reuses an open tab with the same id or adds a new one; either
            // way the detail card ends up showing this record.
            Tab tab = new Tab(termine.id, termine.Name, termine.Description, termine.Img);
            tab.Activate();
        }

        private void MainScroll_ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            float speed = 0.5f;
            // Reaching the bottom raises the limit by 6 and refetches, e.g. 10 rows become 16,
            // with only the new cards appended.
            if (MainScroll.VerticalOffset == MainScroll.ScrollableHeight) {
                limit += 6;
                outputSearchData();
            }
            // Beyond an offset of 5 the back-to-top border is shown and faded in; the visibility
            // check stops the fade restarting on each scroll event.
            if (MainScroll.VerticalOffset > 5 && OnTopBorder.Visibility != Visibility.Visible)
            {
                OnTopBorder.Visibility = Visibility.Visible;
                DoubleAnimation animation = new DoubleAnimation
                {
                    From = 0,
                    To = 1,
                    Duration = TimeSpan.FromSeconds(speed),
                };
                OnTopBorder.BeginAnimation(Border.OpacityProperty, animation);
            }
            // Near the top it fades out and is hidden only once the animation completes.
            if (MainScroll.VerticalOffset <= 5)
            {
                DoubleAnimation animation = new DoubleAnimation
                {
                    From = 1,
                    To = 0,
                    Duration = TimeSpan.FromSeconds(speed),
                };
                animation.Completed += (object obj, EventArgs evnt) => {
                    OnTopBorder.Visibility = Visibility.Hidden;
                };
                OnTopBorder.BeginAnimation(Border.OpacityProperty, animation);
            }
        }

        private void OnTopBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MainScroll.ScrollToVerticalOffset(0);
        }

        private void CLoseButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Resets the search to empty, so all records show again up to the current limit.
            SearchTextBox.Text = "";
            TextSearch = "";
            MainPanel.Children.Clear();
            outputSearchData();
        }

        private void CloseButton_MouseEnter(object sender, MouseEventArgs e)
        {
            CloseButton.Opacity = 1;
        }

        private void CloseButton_MouseLeave(object sender, MouseEventArgs e)
        {
            CloseButton.Opacity = 0.5;
        }

        private void CopyButton_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Copies the record in the detail card as "name - description" and changes the tooltip
            // text to confirm.
            Clipboard.SetText(NameLabel.Text + " - " + DescriptionLabel.Text);
            CopyToolTip.Content = "Скопированно";
        }

        private void CopyButton_MouseLeave(object sender, MouseEventArgs e)
        {
            CopyButton.Opacity = 0.5;
            tool.IsOpen = false;
        }

        private void CopyButton_MouseEnter(object sender, MouseEventArgs e)
        {
            MainWin.Activate();
            CopyButton.Opacity = 0.75;
            CopyToolTip.Content = "Копировать";
            tool.IsOpen = true;
        }


        private void ForwardButton_Click(object sender, RoutedEventArgs e)
        {
            // The tab strip scrolls by whole tabs (CanContentScroll), so each click moves it by one tab.
            ScrollTabs.ScrollToHorizontalOffset(ScrollTabs.HorizontalOffset + 1);
        }

        private void BackButton_Click(object sender, RoutedEventArgs e)
        {
            ScrollTabs.ScrollToHorizontalOffset(ScrollTabs.HorizontalOffset - 1);
        }
    }
    #endregion
}
