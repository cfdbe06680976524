/*
 * Manages a strip of record tabs in the main window's TabPanel and keeps the main window's detail
 * card in sync with the active tab. All instances share a static list, and a new tab for an id
 * that is already open activates the existing tab instead of being added. Activating writes the
 * tab's name, description and image into the detail card, but deactivating only restyles the tab,
 * so callers deactivate every tab before activating one. Closing the last tab hides the detail
 * card.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DirectoryV02
{
    internal class Tab
    {
        /// <summary>
        /// Shared brushes: blue with white text marks the active tab, light grey with black text
        /// the others, and a darker grey a hovered inactive tab.
        /// </summary>
        static SolidColorBrush ActiveBorderBackground =
            new SolidColorBrush(Color.FromArgb(255, 22, 116, 209));

        static SolidColorBrush PassiveBorderBackground =
            new SolidColorBrush(Color.FromArgb(255, 221, 221, 221));

        static SolidColorBrush EnterBorderBackground =
            new SolidColorBrush(Color.FromArgb(255, 188, 188, 188));

        static SolidColorBrush ActiveTextForeground = 
            new SolidColorBrush(Color.FromArgb(255, 255, 255, 255));

        static SolidColorBrush PassiveTextForeground =
            new SolidColorBrush(Color.FromArgb(255, 0, 0, 0));
        /// <summary>
        /// Open tabs in the order they were added; closing the active tab falls back to the first
        /// entry.
        /// </summary>
        static List<Tab> tabs = new List<Tab>();

        bool active;
        string id;
        string name;
        string description;
        /// <summary>
        /// Null when the record has no picture.
        /// </summary>
        public BitmapImage image;
        
        Border MainBody = new Border()
        {
            Width = 135,
            Height = 30,
            Background = ActiveBorderBackground,
            CornerRadius = new CornerRadius(10, 10, 0, 0)
        };
        Canvas canvas = new Canvas()
        {
            VerticalAlignment = System.Windows.VerticalAlignment.Center,
            Width = 135,
            Height = 15,
        };
        TextBlock TextName = new TextBlock()
        {
            Width = 100,
            Foreground = ActiveTextForeground,
            Height = 15,
            Margin = new Thickness(10, 0, 0, 0)
        };
        Button CloseButton = new Button()
        {
            Padding = new Thickness(0, 0, 0, 0),
            Background = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0)),
            Height = 19,
            Width = 18,
            Content = "x",
            BorderBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0)),
            Margin = new Thickness(109, -3, 0, 0)
        };
        Window win;
        StackPanel TabPanel;
        public Tab (int id, string name, string description, string image)
        {
            this.id = id.ToString();
            this.name = name;
            this.description = description;
            // An image name of "None" means no picture; any other value is loaded as a PNG
            // resource under Images/PicturesTermines, e.g. "ups" becomes ups.png.
            if( image != "None"){
                this.image = new BitmapImage(new System.Uri("pack://application:,,,/DirectoryV02;component/Images/PicturesTermines/" + image + ".png"));
            }else{
                this.image = null;
            }
            MainBody.Name = "Tab" + this.id;
            TextName.Text = name;

            CloseButton.Click += CloseButton_Click;
            MainBody.MouseDown += MainBody_MouseDown;
            MainBody.MouseEnter += MainBody_MouseEnter;
            MainBody.MouseLeave += MainBody_MouseLeave;
            // All tabs are deactivated first; if one has the same id it is activated and this
            // instance returns without being added or shown, leaving its TabPanel unset.
            foreach (Tab tab in tabs)
            {
                tab.Deactivate();
            }
            foreach(Tab tab in tabs)
            {
                if(tab.id == id.ToString())
                {
                    tab.Activate();
                    return;
                }
            }
            tabs.Add(this);    
            MainBody.Child = canvas;
            canvas.Children.Add(TextName);
            canvas.Children.Add(CloseButton);
            // Adds the tab to the main window's tab strip and remembers that panel for Close.
            foreach (Window win in App.Current.Windows)
            {
                if (win.GetType() == typeof(MainWindow))
                {
                    (win as MainWindow).TabPanel.Children.Add(MainBody);
                    TabPanel = (win as MainWindow).TabPanel;
                }
            }
            this.Activate();
        }
        /// <summary>
        /// Hover styling only applies to inactive tabs, so the active tab keeps its blue
        /// background.
        /// </summary>
        private void MainBody_MouseLeave(object sender, MouseEventArgs e)
        {
            if (!active)
            {
                MainBody.Background = PassiveBorderBackground;
            }
        }
        private void MainBody_MouseEnter(object sender, MouseEventArgs e)
        {
            if (!active)
            {
                MainBody.Background = EnterBorderBackground;
            }
        }
        /// <summary>
        /// Fills the main window's detail card from this tab and scrolls the tab into view; other
        /// tabs are left as they are.
        /// </summary>
        public void Activate() {
            active = true;
            MainBody.Background = ActiveBorderBackground;
            TextName.Foreground = ActiveTextForeground;
            CloseButton.Foreground = ActiveTextForeground;
            foreach (Window win in App.Current.Windows)
            {
                if (win.GetType() == typeof(MainWindow))
                {
                    (win as MainWindow).TermineCard.Visibility = Visibility.Visible;
                    (win as MainWindow).NameLabel.Text = name;
                    (win as MainWindow).DescriptionLabel.Text = description;

                    if(image != null)
                    {
                        (win as MainWindow).ImgTermine.Source = image;
                    }
                    else
                    {
                        (win as MainWindow).ImgTermine.Source = null;
                    }
                }
            }
            MainBody.BringIntoView();
        }
        public void Deactivate() { 
            active = false;
            TextName.Foreground = PassiveTextForeground;
            MainBody.Background = PassiveBorderBackground;
            CloseButton.Foreground = PassiveTextForeground;
        }
        private void CloseButton_Click( object sender, RoutedEventArgs e)
        {
            // If another tab is still active nothing more changes; otherwise the first remaining
            // tab is activated, or the detail card is hidden when none remain.
            Close();
            foreach(Tab tab in tabs)
            {
                if(tab.active == true)
                {
                    return;
                }
            }
            if (tabs.Count != 0)
            {
                tabs[0].Activate();
            }
            else{
                foreach (Window win in App.Current.Windows)
                {
                    if (win.GetType() == typeof(MainWindow))
                    {
                        (win as MainWindow).TermineCard.Visibility = Visibility.Hidden;
                    }

                }
            } 
        }
        public void Close()
        {
            // Needs the TabPanel set by the constructor; removes the tab from the strip and the
            // shared list without touching the detail card.
            TabPanel.Children.Remove(MainBody);
            tabs.Remove(this);
        }

        private void MainBody_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Clicking a tab makes it the only active one.
            foreach (Tab tab in tabs)
            {
                tab.Deactivate();
            }
            this.Activate();
        }
    }
}
