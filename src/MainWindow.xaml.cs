using System;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace RabbitHole
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        private void Image_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // A new Random on each click, so every click draws a fresh target spot.
            Random random = new Random();
            Assembly thisExe = Assembly.GetExecutingAssembly();

            string enc = "RabbitHole.Resources.aa.txt";
            string xResource = "RabbitHole.Resources.a.txt";
            string yResource = "RabbitHole.Resources.aaa.txt";

            string[] xValues;
            string[] yValues;
            using (StreamReader reader = new StreamReader(thisExe.GetManifestResourceStream(xResource)))
            {
                string content = reader.ReadToEnd();
                xValues = content.Split(',');
            }
            using (StreamReader reader = new StreamReader(thisExe.GetManifestResourceStream(yResource)))
            {
                string content = reader.ReadToEnd();
                yValues = content.Split(',');
            }
            
            Point curPos = Mouse.GetPosition(this);
            // Next(1, 15) yields 1..14 and Next(1, 21) yields 1..20, so index 0 is only reached
            // through the modulo when the list is short enough to wrap.
            Point target = new Point(Convert.ToDouble(xValues[random.Next(1, 15) % xValues.Length]), Convert.ToDouble(yValues[random.Next(1, 21) % yValues.Length]));

            ResourceKeyBuilder keyBuilder = new ResourceKeyBuilder();
            string key = keyBuilder.BuildKey();

            // Exact double equality, so the pointer must sit precisely on the listed coordinate.
            if (curPos == target)
            {
                string img;
                using (StreamReader reader = new StreamReader(thisExe.GetManifestResourceStream(enc)))
                {
                    img = reader.ReadToEnd();
                }
                byte[] imageBytes = Convert.FromBase64String(img);
                // The XOR output must be valid image bytes, or decoding fails when the BitmapImage
                // loads.
                MemoryStream ms = new MemoryStream(XorWithKey(imageBytes, key));

                BitmapImage image = new BitmapImage();

                image.BeginInit();
                image.StreamSource = ms;
                image.EndInit();

                myImg.Source = image;
            }
            else
            {
                // The caption reports the clicked position, not the target.
                MessageBox.Show("The egg is not here and has moved to a new location! Please try again.", $"X={curPos.X}, Y={curPos.Y}", MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        private void Window_MouseMove(object sender, MouseEventArgs e)
        {
            Point curPos = Mouse.GetPosition(this);

            string fixTitle = "Welcome to the Rabbit Hole...";

            Title = $"{fixTitle} (X={curPos.X}, Y={curPos.Y})";
        }

        /// <summary>
        /// XOR is symmetric, so the same call encodes and decodes.
        /// </summary>
        private byte[] XorWithKey(byte[] data, string key)
        {
            int dataLength = data.Length;
            int keyLength = key.Length;
            byte[] result = new byte[dataLength];

            //XOR
            for (int i = 0; i < dataLength; i++)
            {
                // The key wraps every keyLength bytes. An empty key divides by zero, and a
                // character above 255 makes ToByte throw.
                result[i] = (byte)(data[i] ^ Convert.ToByte(key[i % keyLength]));
            }

            return result;
        }
    }

    public partial class App : Application
    {

    }
}
