/*
 * Runs a sudoku game on a canvas: it builds a 9×9 grid of buttons, loads four sets of
 * question/answer strings from packaged text resources, and shows a random puzzle for the chosen
 * level. Clicking a cell records an undo snapshot, clears the cell and opens a popup of nine digit
 * images. Picking a digit writes it into the remembered cell (tmp_but) and starts a short one-shot
 * timer, whose tick compares the board with the answer and starts a new puzzle when every cell
 * matches. The loop counters i, j and cnt are fields shared by all methods, so a looping method
 * must not call another looping method from inside its loop. imageBrush hands the brush last built
 * by image_enter or image_leave to the caller that assigns it.
 */
using System;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using System.IO;
using System.Windows.Resources;
using System.Windows.Threading;

namespace dsudoku
{
    public partial class Page : UserControl
    {
        /// <summary>
        /// i, j and cnt are shared loop counters and cell indexes, not per-method locals. nof_x and
        /// nof_y bound rows and columns, which both run 1..9. level runs 1..4 and picks which
        /// question/answer set new_puzzle draws from. undo_cnt is the current undo slot.
        /// </summary>
        short i, j, k, nof_block, nof_x, nof_y, level, cnt, undo_cnt;
        // INT
        int x1, y1, top1, left1;
        // RECTANGLE
        private Rectangle[,] rect1 = new Rectangle[10, 10];
        // BUTTON
        private Button[,] but1 = new Button[10, 10];
        // BRUSH
        ImageBrush imageBrush;
        // BOOL
        bool temp_flag, first_time, status, chk_undo; 
        /// <summary>
        /// Question and answer strings per level, filled at indices 1..100 by the constructor. Each
        /// string is read as 81 characters in row-major order, and a '0' in a question marks an
        /// empty cell.
        /// </summary>
        string[] eque = new string[101], eans = new string[101], mque = new string[101], mans = new string[101], hque = new string[101], hans = new string[101], vque = new string[101], vans = new string[101];
        // string
        string que, ans, c, cur_num;
        short cur_puzzle;
        StreamResourceInfo sri;
        StreamReader sr;
        Random ran;
        /// <summary>
        /// Undo snapshots: the first index is the slot (undo_cnt) and the second is the cell index,
        /// (row-1)*9 + (column-1). A snapshot holds the content of editable cells only; clue cells
        /// are stored as empty strings.
        /// </summary>
        string[,] undo_puzzle;
        DispatcherTimer ptime;
        DispatcherTimer clk;
        TimeSpan curtime;
        /// <summary>
        /// The cell from the most recent click; write_digit puts the chosen digit here.
        /// </summary>
        Button tmp_but;

        public Page()
        {
            // Required to initialize variables
            first_time = false;
            InitializeComponent();
            first_time = true;

            nof_block = 81;
            nof_x = 9;
            nof_y = 9;
            // Starting vertical offset; it grows by 2 at rows 4 and 7 to leave a gap between the
            // 3×3 boxes.
            top1 = 35;

            level = 1;
            cur_puzzle = 1;
            ran = new Random();

            temp_flag = false;

            eque = new string[101];
            eans = new string[101];
            mque = new string[101];
            mans = new string[101];
            hque = new string[101];
            hans = new string[101];
            vque = new string[101];
            vans = new string[101];
            
            undo_puzzle = new string[81, 82];

            cur_num = "1";
            ptime = new DispatcherTimer();
            // One-shot timer: ptime_Tick stops it at once, so each digit written triggers a single
            // completion check shortly afterwards.
            ptime.Interval = TimeSpan.FromMilliseconds(10);
            // Only started by write_digit, so the completion check runs after the digit is in
            // place.
            ptime.Tick += new EventHandler(ptime_Tick);

            clk = new DispatcherTimer();
            clk.Interval = TimeSpan.FromSeconds(1);
            clk.Tick += new EventHandler(clk_Tick);
            
            one1.MouseEnter += new MouseEventHandler(one1_MouseEnter);
            one1.MouseLeave += new MouseEventHandler(one1_MouseLeave);
            one1.MouseLeftButtonDown += new MouseButtonEventHandler(one1_MouseLeftButtonDown);

            two1.MouseEnter += new MouseEventHandler(two1_MouseEnter);
            two1.MouseLeave += new MouseEventHandler(two1_MouseLeave);
            two1.MouseLeftButtonDown += new MouseButtonEventHandler(two1_MouseLeftButtonDown);

            three1.MouseEnter += new MouseEventHandler(three1_MouseEnter);
            three1.MouseLeave += new MouseEventHandler(three1_MouseLeave);
            three1.MouseLeftButtonDown += new MouseButtonEventHandler(three1_MouseLeftButtonDown);

            four1.MouseEnter += new MouseEventHandler(four1_MouseEnter);
            four1.MouseLeave += new MouseEventHandler(four1_MouseLeave);
            four1.MouseLeftButtonDown += new MouseButtonEventHandler(four1_MouseLeftButtonDown);

            five1.MouseEnter += new MouseEventHandler(five1_MouseEnter);
            five1.MouseLeave += new MouseEventHandler(five1_MouseLeave);
            five1.MouseLeftButtonDown += new MouseButtonEventHandler(five1_MouseLeftButtonDown);

            six1.MouseEnter += new MouseEventHandler(six1_MouseEnter);
            six1.MouseLeave += new MouseEventHandler(six1_MouseLeave);
            six1.MouseLeftButtonDown += new MouseButtonEventHandler(six1_MouseLeftButtonDown);

            seven1.MouseEnter += new MouseEventHandler(seven1_MouseEnter);
            seven1.MouseLeave += new MouseEventHandler(seven1_MouseLeave);
            seven1.MouseLeftButtonDown += new MouseButtonEventHandler(seven1_MouseLeftButtonDown);

            eight1.MouseEnter += new MouseEventHandler(eight1_MouseEnter);
            eight1.MouseLeave += new MouseEventHandler(eight1_MouseLeave);
            eight1.MouseLeftButtonDown += new MouseButtonEventHandler(eight1_MouseLeftButtonDown);

            nine1.MouseEnter += new MouseEventHandler(nine1_MouseEnter);
            nine1.MouseLeave += new MouseEventHandler(nine1_MouseLeave);
            nine1.MouseLeftButtonDown += new MouseButtonEventHandler(nine1_MouseLeftButtonDown);

            // The resume button and the dev1/dev2 elements only show while the game is paused.
            resume.Visibility = Visibility.Collapsed;
            dev1.Visibility = Visibility.Collapsed;
            dev2.Visibility = Visibility.Collapsed;
        
            cnt = 0;
                // Places each cell 37 pixels apart (35-pixel button plus spacing). Example: row 1,
                // column 1 gives top 1*37+35 = 72 and left 1*37+9 = 46. Row 4, column 4 gives top
                // 4*37+37 = 185 and left 4*37+11 = 159, which includes the extra 2-pixel box gap.
                for (i = 1; i <= nof_x; i++)
                {
                    if (i == 4 || i == 7)
                        top1 = top1 + 2;

                    // left1 resets for every row, so the column gaps are added again in each row.
                    left1 = 9;

                    for (j = 1; j <= nof_y; j++)
                    {
                        undo_puzzle[0, cnt] = "10";
                        cnt++;
                        
                        if (j == 4 || j == 7)
                        {
                            left1 = left1 + 2;
                        }

                        y1 = i * 37 + top1;
                        x1 = j * 37 + left1;

                        but1[i, j] = new Button();
                        but1[i, j].Height  = 35;
                        but1[i, j].Width   = 35;
                        but1[i, j].SetValue(Canvas.TopProperty, Convert.ToDouble(y1));
                        but1[i, j].SetValue(Canvas.LeftProperty, Convert.ToDouble(x1));
                        but1[i, j].Style = (Style)Application.Current.Resources["buttonstyle"];
                        but1[i, j].Visibility = Visibility.Visible;
                        but1[i, j].Opacity = 1.0;
                        LayoutRoot.Children.Add(but1[i, j]);
                        
                        // Gray is the colour of clue digits; digits the player enters are switched
                        // to blue elsewhere.
                        but1[i, j].Foreground = new SolidColorBrush(Colors.Gray);
                        but1[i, j].FontFamily = new FontFamily("Times New Roman");
                        but1[i, j].FontSize = 30;
                        but1[i, j].FontWeight = FontWeights.Bold;

                        // Every cell shares the same hover and click handlers; the handlers tell
                        // cells apart through the sender.
                        but1[i, j].MouseEnter += new MouseEventHandler(this.Page_MouseEnter);
                        but1[i, j].MouseLeave += new MouseEventHandler(this.Page_MouseLeave);
                        but1[i, j].Click += new RoutedEventHandler(Page_Click);
                    }
                }

                //RESOURCE STREAM EASY 0
        
                    sri = Application.GetResourceStream(new Uri("easy99.txt", UriKind.RelativeOrAbsolute));
                    // Each resource is read as 100 question/answer line pairs. If a file is
                    // shorter, ReadLine returns null at end of stream, so the remaining entries
                    // become null.
                    sr = new StreamReader(sri.Stream);
                    for (i = 1; i <= 100; i++)
                    {
                        eque[i] = sr.ReadLine();
                        eans[i] = sr.ReadLine();
                    }
                    sr.Close();

                //RESOURCE STREAM MEDIUM 1
        
                    sri = Application.GetResourceStream(new Uri("medium99.txt", UriKind.RelativeOrAbsolute));
                    sr = new StreamReader(sri.Stream);
                    for (i = 1; i <= 100; i++)
                    {
                        mque[i] = sr.ReadLine();
                        mans[i] = sr.ReadLine();
                    }
                    sr.Close();

                //RESOURCE STREAM HARD 2
        
                    sri = Application.GetResourceStream(new Uri("hard99.txt", UriKind.RelativeOrAbsolute));
                    sr = new StreamReader(sri.Stream);
                    for (i = 1; i <= 100; i++)
                    {
                        hque[i] = sr.ReadLine();
                        hans[i] = sr.ReadLine();
                    }
                    sr.Close();

                //RESOURCE STREAM VERY HARD 3
                    
                    sri = Application.GetResourceStream(new Uri("vhard99.txt", UriKind.RelativeOrAbsolute));
                    sr = new StreamReader(sri.Stream);
                    for (i = 1; i <= 100; i++)
                    {
                        vque[i] = sr.ReadLine();
                        vans[i] = sr.ReadLine();
                    }
                    sr.Close();

            // No clear_puzzle is needed here, because the freshly created buttons are already
            // enabled.
            new_puzzle();
        }
        /// <summary>
        /// Adds one second per tick.
        /// </summary>
        void clk_Tick(object sender, EventArgs e)
        {
            
            // Counts only while clk runs, so time spent paused is not added.
            curtime = curtime.Add(new TimeSpan(0, 0, 1));
            // TotalMinutes lets the minutes go past 59. For example, 75 minutes 3 seconds shows as
            // "75:03", not "15:03".
            clock1.Text = string.Format("{0:00}:{1:00}", (int)curtime.TotalMinutes, curtime.Seconds);
        }

        /// <summary>
        /// Re-enables and empties every cell. It must run before new_puzzle, which disables clue
        /// cells but never re-enables any.
        /// </summary>
        void clear_puzzle()
        {
            for (i = 1; i <= nof_x; i++)
            {
                for (j = 1; j <= nof_y; j++)
                {
                    but1[i, j].Content = "";
                    but1[i, j].IsEnabled = true;
                    but1[i, j].Foreground = new SolidColorBrush(Colors.Gray);
                }
            }
        }

        void new_puzzle()
        {
            // Random.Next excludes its upper bound, so the index is 1..99.
            cur_puzzle = Convert.ToInt16(ran.Next(1, 100));

            // Resets the history. save_undo then moves to slot 1, which del_undo never restores
            // because it only acts while undo_cnt is above 1.
            undo_cnt = 0;
            save_undo();
            
            // If level is outside 1..4, que and ans keep the previous puzzle's strings.
            if (level == 1)
            {
                que = eque[cur_puzzle];
                ans = eans[cur_puzzle];
            }
            if (level == 2)
            {
                que = mque[cur_puzzle];
                ans = mans[cur_puzzle];
            }
            if (level == 3)
            {
                que = hque[cur_puzzle];
                ans = hans[cur_puzzle];
            }
            if (level == 4)
            {
                que = vque[cur_puzzle];
                ans = vans[cur_puzzle];
            }
            cnt = 0;
            for (i = 1; i <= nof_x; i++)
            {
                for (j = 1; j <= nof_y; j++)
                {
                    // Clue digits are shown and disabled, so Click never fires on them. '0' cells
                    // stay empty and editable.
                    c = que.Substring(cnt, 1);
                    if (c != "0")
                    {
                        but1[i, j].Content = c;
                        but1[i, j].IsEnabled = false;
                    }
                    cnt++;
                }
            }
                // The clock restarts from zero on every new puzzle, including one started after
                // completion.
                curtime = new TimeSpan(0, 0, 0);
                clock1.Text = string.Format("{0:00}:{1:00}", curtime.Minutes, curtime.Seconds);
                clk.Start();
            
        }
        /// <summary>
        /// Shows the full exception text when an asynchronous read reports an error; otherwise does
        /// nothing.
        /// </summary>
        private void client_OpenReadCompleted(object sender, OpenReadCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.ToString());
            }
        }
        void save_undo()
        {
            // Slots stop advancing at 80 (the array's first dimension minus one). After that, each
            // save overwrites slot 80, so older intermediate states are replaced by the newest
            // one.
            if (undo_cnt < undo_puzzle.GetLength(0) - 1)
                undo_cnt++;
            cnt = 0;
            chk_undo = false;
            for (i = 1; i <= nof_x; i++)
            {
                for (j = 1; j <= nof_y; j++)
                {
                    // Clue cells are stored empty; del_undo skips disabled cells, so that value is
                    // never restored.
                    undo_puzzle[undo_cnt, cnt] = "";
                    if (but1[i, j].IsEnabled)
                    {
                        undo_puzzle[undo_cnt, cnt] = (string)but1[i, j].Content;
                    }
                    cnt++;
                }
            }
        }
        /// <summary>
        /// Steps back one snapshot. It writes slot undo_cnt into every editable cell, colours those
        /// cells blue, and then lowers undo_cnt.
        /// </summary>
        void del_undo()
        {
            // Starts true so that with no snapshot left (undo_cnt at or below 1) the recursive
            // call below is skipped.
            chk_undo = true;

            if (undo_cnt > 1)
            {
                cnt = 0;
                chk_undo = false;
                for (i = 1; i <= nof_x; i++)
                {
                    for (j = 1; j <= nof_y; j++)
                    {
                        if (but1[i, j].IsEnabled)
                        {
                            // chk_undo records whether restoring this slot actually changed the
                            // board.
                            if (undo_puzzle[undo_cnt, cnt] != (string)but1[i, j].Content)
                                chk_undo = true;

                            but1[i, j].Content = undo_puzzle[undo_cnt, cnt];
                            but1[i, j].Foreground = new SolidColorBrush(Colors.Blue);
                        }
                        cnt++;
                    }
                }
                undo_cnt--;
            }
            // If the snapshot matched the board, it recurses to the next older slot. For example,
            // clicking an empty cell and then moving away saves a snapshot identical to the board;
            // one undo passes over it and restores the real previous move. The recursion ends when
            // a slot changes something or undo_cnt reaches 1.
            if(!chk_undo)
                del_undo();
        }

        private void Page_Click(object sender, RoutedEventArgs e)
        {

            // Remembered for write_digit, because the digit click comes later from a popup
            // rectangle, not from the cell.
            tmp_but = sender as Button;
            // The snapshot is taken before the cell is cleared, so undo restores the content the
            // cell had before this click.
            save_undo();
            (sender as Button).Foreground = new SolidColorBrush(Colors.Blue);
            (sender as Button).Content = "";
            // Places the popup 32 pixels up and left of the cell's canvas position so the digit
            // images surround it.
            numsel.HorizontalOffset = (double)(sender as Button).GetValue(Canvas.LeftProperty) - 32;
            numsel.VerticalOffset = (double)(sender as Button).GetValue(Canvas.TopProperty) - 32;
            open_numsel();
        }

        /// <summary>
        /// Resets all nine picker rectangles to their plain image before opening, so none starts
        /// out showing a hover image. Each image_leave call must come before the Fill it feeds,
        /// because it only replaces the shared imageBrush field.
        /// </summary>
        void open_numsel()
        {
            image_leave(1); one1.Fill = imageBrush;
            image_leave(2); two1.Fill = imageBrush;
            image_leave(3); three1.Fill = imageBrush;
            image_leave(4); four1.Fill = imageBrush;
            image_leave(5); five1.Fill = imageBrush;
            image_leave(6); six1.Fill = imageBrush;
            image_leave(7); seven1.Fill = imageBrush;
            image_leave(8); eight1.Fill = imageBrush;
            image_leave(9); nine1.Fill = imageBrush;
            numsel.IsOpen = true;
        }
        void ptime_Tick(object sender, EventArgs e)
        {
            // Stopped first so the check runs only once per written digit.
            ptime.Stop();
            // Mode 1 checks without colouring. status stays false only when every cell equals the
            // answer.
            check_puzzle(1);
            if (!status)
            {
                clk.Stop();
                MessageBox.Show("Well Done Puzzle completed");
                clear_puzzle();
                new_puzzle();
            }
        }
        /// <summary>
        /// Builds a new brush with the hover image for digit f. For f outside 1..9, the brush has
        /// no image.
        /// </summary>
        void image_enter(short f)
        {
            imageBrush = new ImageBrush();
            if (f == 1) imageBrush.ImageSource = new BitmapImage(new Uri("1mo.png", UriKind.Relative));
            if (f == 2) imageBrush.ImageSource = new BitmapImage(new Uri("2mo.png", UriKind.Relative));
            if (f == 3) imageBrush.ImageSource = new BitmapImage(new Uri("3mo.png", UriKind.Relative));
            if (f == 4) imageBrush.ImageSource = new BitmapImage(new Uri("4mo.png", UriKind.Relative));
            if (f == 5) imageBrush.ImageSource = new BitmapImage(new Uri("5mo.png", UriKind.Relative));
            if (f == 6) imageBrush.ImageSource = new BitmapImage(new Uri("6mo.png", UriKind.Relative));
            if (f == 7) imageBrush.ImageSource = new BitmapImage(new Uri("7mo.png", UriKind.Relative));
            if (f == 8) imageBrush.ImageSource = new BitmapImage(new Uri("8mo.png", UriKind.Relative));
            if (f == 9) imageBrush.ImageSource = new BitmapImage(new Uri("9mo.png", UriKind.Relative));
        }

        /// <summary>
        /// Same as image_enter, but with the plain image that is shown when the pointer is not over
        /// the rectangle.
        /// </summary>
        void image_leave(short f)
        {
            imageBrush = new ImageBrush();
            if (f == 1) imageBrush.ImageSource = new BitmapImage(new Uri("1.png", UriKind.Relative));
            if (f == 2) imageBrush.ImageSource = new BitmapImage(new Uri("2.png", UriKind.Relative));
            if (f == 3) imageBrush.ImageSource = new BitmapImage(new Uri("3.png", UriKind.Relative));
            if (f == 4) imageBrush.ImageSource = new BitmapImage(new Uri("4.png", UriKind.Relative));
            if (f == 5) imageBrush.ImageSource = new BitmapImage(new Uri("5.png", UriKind.Relative));
            if (f == 6) imageBrush.ImageSource = new BitmapImage(new Uri("6.png", UriKind.Relative));
            if (f == 7) imageBrush.ImageSource = new BitmapImage(new Uri("7.png", UriKind.Relative));
            if (f == 8) imageBrush.ImageSource = new BitmapImage(new Uri("8.png", UriKind.Relative));
            if (f == 9) imageBrush.ImageSource = new BitmapImage(new Uri("9.png", UriKind.Relative));
        }

        /// <summary>
        /// The sender is not used; the digit always goes to tmp_but, the cell from the last click.
        /// Starting ptime defers the completion check to a later dispatcher tick.
        /// </summary>
        void write_digit(Object sender, short n)
        {
            tmp_but.Content = Convert.ToString(n);
            numsel.IsOpen = false;
            ptime.Start();
        }

        private void nine1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Each digit handler sets cur_num as a string and converts it to a short for
            // write_digit. The other eight handlers follow the same pattern.
            cur_num = "9";
            write_digit(sender, Convert.ToInt16(cur_num));
        }
        /// <summary>
        /// Each Leave/Enter pair swaps the rectangle's fill between the plain and hover images
        /// through the shared imageBrush.
        /// </summary>
        private void nine1_MouseLeave(object sender, MouseEventArgs e)
        {
            image_leave(9);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void nine1_MouseEnter(object sender, MouseEventArgs e)
        {
            image_enter(9);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void eight1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cur_num = "8";
            write_digit(sender, Convert.ToInt16(cur_num));
        }
        private void eight1_MouseLeave(object sender, MouseEventArgs e)
        {
            image_leave(8);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void eight1_MouseEnter(object sender, MouseEventArgs e)
        {
            image_enter(8);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void seven1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cur_num = "7";
            write_digit(sender, Convert.ToInt16(cur_num));
        }
        private void seven1_MouseLeave(object sender, MouseEventArgs e)
        {
            image_leave(7);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void seven1_MouseEnter(object sender, MouseEventArgs e)
        {
            image_enter(7);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void six1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cur_num = "6";
            write_digit(sender, Convert.ToInt16(cur_num));
        }
        private void six1_MouseLeave(object sender, MouseEventArgs e)
        {
            image_leave(6);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void six1_MouseEnter(object sender, MouseEventArgs e)
        {
            image_enter(6);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void five1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cur_num = "5";
            write_digit(sender, Convert.ToInt16(cur_num));
        }
        private void five1_MouseLeave(object sender, MouseEventArgs e)
        {
            image_leave(5);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void five1_MouseEnter(object sender, MouseEventArgs e)
        {
            image_enter(5);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void four1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cur_num = "4";
            write_digit(sender, Convert.ToInt16(cur_num));
        }
        private void four1_MouseLeave(object sender, MouseEventArgs e)
        {
            image_leave(4);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void four1_MouseEnter(object sender, MouseEventArgs e)
        {
            image_enter(4);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void three1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cur_num = "3";
            write_digit(sender, Convert.ToInt16(cur_num));
        }
        private void three1_MouseLeave(object sender, MouseEventArgs e)
        {
            image_leave(3);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void three1_MouseEnter(object sender, MouseEventArgs e)
        {
            image_enter(3);
            (sender as Rectangle).Fill = imageBrush;
        }


        private void two1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cur_num = "2";
            write_digit(sender, Convert.ToInt16(cur_num));
        }
        private void two1_MouseLeave(object sender, MouseEventArgs e)
        {
            image_leave(2);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void two1_MouseEnter(object sender, MouseEventArgs e)
        {
            image_enter(2);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void one1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            cur_num = "1";
            write_digit(sender, Convert.ToInt16(cur_num));
        }
        private void one1_MouseLeave(object sender, MouseEventArgs e)
        {
            image_leave(1);
            (sender as Rectangle).Fill = imageBrush;
        }

        private void one1_MouseEnter(object sender, MouseEventArgs e)
        {
            image_enter(1);
            (sender as Rectangle).Fill = imageBrush;
        }

        /// <summary>
        /// Undoes the 2-pixel growth from Page_MouseEnter; the two handlers must stay paired, or
        /// cells drift in size.
        /// </summary>
        private void Page_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Button).Height = (sender as Button).Height - 2;
            (sender as Button).Width = (sender as Button).Width - 2;
            (sender as Button).Opacity = 1.0;
            (sender as Button).Cursor = Cursors.Arrow;
        }
        private void Page_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as Button).Height = (sender as Button).Height + 2;
            (sender as Button).Width = (sender as Button).Width + 2;
            (sender as Button).Opacity = 0.8;
            (sender as Button).Cursor = Cursors.Hand;
            // Entering any cell closes the digit popup. A cell that was clicked but left without
            // picking a digit stays cleared, and its snapshot is the duplicate that del_undo
            // skips.
            numsel.IsOpen = false;
        }
        /// <summary>
        /// Grows by 10 on enter and Image_MouseLeave shrinks by the same 10, so the two must stay
        /// matched.
        /// </summary>
        private void Image_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as Image).Width = (sender as Image).Width + 10;
            (sender as Image).Height = (sender as Image).Height + 10;
        }
        private void Image_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Image).Width = (sender as Image).Width - 10;
            (sender as Image).Height = (sender as Image).Height - 10;
        }
        private void new1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // The clear must come first, since new_puzzle only disables clue cells.
            clear_puzzle();
            new_puzzle();
        }

        /// <summary>
        /// status ends true when any cell differs from the answer, empty cells included, since ""
        /// never equals a digit. Mode 0 also turns each mismatched cell red; the red stays until a
        /// click, an undo or a new puzzle recolours it.
        /// </summary>
        void check_puzzle(short f)
        {
            cnt = 0;
            status = false;
            for (i = 1; i <= nof_x; i++)
            {
                for (j = 1; j <= nof_y; j++)
                {
                    c = ans.Substring(cnt, 1);
                    if ((string)but1[i, j].Content != c)
                    {
                        if (f == 0)
                            but1[i, j].Foreground = new SolidColorBrush(Colors.Red);
                        status = true;
                    }
                    cnt++;
                }
            }
        }
        private void check1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            check_puzzle(0);
        }

        private void solution1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Snapshot first so the filled-in solution can be undone. ptime is not started, so
            // revealing the solution never triggers the completion message.
            save_undo();
            cnt = 0;
            for (i = 1; i <= nof_x; i++)
            {
                for (j = 1; j <= nof_y; j++)
                {
                    c = que.Substring(cnt, 1);
                    // Only cells that are empty in the question get filled; clue cells already
                    // hold the answer digit.
                    if (c == "0")
                    {
                        but1[i, j].Content = ans.Substring(cnt, 1);
                        but1[i, j].Foreground = new SolidColorBrush(Colors.Blue);
                    }
                    cnt++;
                }
            }
        }

        private void undo1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            del_undo();
        }

        private void pause1_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            for (i = 1; i <= nof_x; i++)
            {
                for (j = 1; j <= nof_y; j++)
                {
                    but1[i, j].Visibility = Visibility.Collapsed;
                }
            }
            // Hides the board and every control except resume, so the player cannot act or see the
            // grid while the clock is stopped.
            undo1.Visibility = Visibility.Collapsed;
            new1.Visibility = Visibility.Collapsed;
            check1.Visibility = Visibility.Collapsed;
            solution1.Visibility = Visibility.Collapsed;
            level1.Visibility = Visibility.Collapsed;
            pause1.Visibility = Visibility.Collapsed;
            resume.Visibility = Visibility.Visible;
            dev1.Visibility = Visibility.Visible;
            dev2.Visibility = Visibility.Visible;
            clk.Stop();
        }

        private void level1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Items 0..3 map to levels 1..4. Any other index, such as -1 when nothing is selected,
            // leaves the level unchanged but still starts a new puzzle.
            if ((sender as ComboBox).SelectedIndex == 0)
            {
                level = 1;
            }
            if ((sender as ComboBox).SelectedIndex == 1)
            {
                level = 2;
            }
                if ((sender as ComboBox).SelectedIndex == 2)
            {
                level = 3;
            }
                if ((sender as ComboBox).SelectedIndex == 3)
            {
                level = 4;
            }
            // False only while InitializeComponent runs in the constructor.
            if (first_time)
            {
                clear_puzzle();
                new_puzzle();
            }
        }

        private void resume_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Reverses pause1 step for step and restarts the clock from the time it had reached.
            resume.Visibility = Visibility.Collapsed;
            dev1.Visibility = Visibility.Collapsed;
            dev2.Visibility = Visibility.Collapsed;
            for (i = 1; i <= nof_x; i++)
            {
                for (j = 1; j <= nof_y; j++)
                {
                    but1[i, j].Visibility = Visibility.Visible;
                }
            }
            undo1.Visibility = Visibility.Visible;
            new1.Visibility = Visibility.Visible;
            check1.Visibility = Visibility.Visible;
            solution1.Visibility = Visibility.Visible;
            level1.Visibility = Visibility.Visible;
            pause1.Visibility = Visibility.Visible;
            clk.Start();
        }

        /// <summary>
        /// Grows by 5 on enter and sitelink_MouseLeave takes the same 5 back, so the two must
        /// change together.
        /// </summary>
        private void sitelink_MouseEnter(object sender, MouseEventArgs e)
        {
            (sender as Rectangle).Height = (sender as Rectangle).Height + 5;
        }

        private void sitelink_MouseLeave(object sender, MouseEventArgs e)
        {
            (sender as Rectangle).Height = (sender as Rectangle).Height - 5;
        }
    }
}
