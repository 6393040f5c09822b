namespace EasyFileMerge
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Forms;
    using System.Windows.Input;
    using MessageBox = System.Windows.MessageBox;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, INotifyPropertyChanged
    {
        private string _SourceFolder;

        public string SourceFolder
        {
            get
            {
                return this._SourceFolder;
            }

            set
            {
                this._SourceFolder = value;
                this.OnPropertyChanged("SourceFolder");
            }
        }

        private string _OutputName;

        public string OutputName
        {
            get
            {
                return this._OutputName;
            }

            set
            {
                this._OutputName = value;
                this.OnPropertyChanged("OutputName");
            }
        }

        public MainWindow()
        {
            InitializeComponent();
            // XAML bindings resolve against this window's own properties.
            this.DataContext = this;
            OutputName = "MergedFile.txt";
        }

        #region File Manipulation

        private List<string> getLinesFromFile(string fileName)
        {
            // Each file is loaded whole. WriteLine then ends every line with the platform newline.
            return File.ReadAllLines(fileName).ToList();
        }

        private List<string> GetFileNamesFromFolder()
        {
            // Only top-level files are listed, in whatever order GetFiles returns.
            return Directory.GetFiles(SourceFolder).ToList();
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        public void OnPropertyChanged(string propertyName)
        {
            if (string.IsNullOrEmpty(propertyName))
                throw new ArgumentNullException("propertyName");

            // There is no handler until a binding subscribes.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region AttachedActionButtons

        private void btnMerge_Click(object sender, RoutedEventArgs e)
        {
            // Whitespace-only input counts as missing.
            if (!string.IsNullOrWhiteSpace(SourceFolder) && !string.IsNullOrWhiteSpace(OutputName))
            {
                var fileCreationPath = SourceFolder + "\\" + OutputName;
                try
                {
                    // The output file is created inside SourceFolder before the folder is listed,
                    // so it appears among the inputs too. The inner catch swallows any read
                    // failure, skipping it and any unreadable file.
                    using (StreamWriter sw = File.CreateText(fileCreationPath))
                    {
                        foreach (var file in GetFileNamesFromFolder())
                        {
                            try
                            {
                                foreach (var line in getLinesFromFile(file))
                                {
                                    sw.WriteLine(line);
                                }
                            }
                            catch 
                            {
                            }
                        }
                    }
                }
                catch 
                {
                    // Reached if the output cannot be created or the folder cannot be listed. A
                    // partly written file may remain.
                    MessageBox.Show("There was an error merging the file");
                    return;
                }


                // This is shown even when some inputs were skipped.
                MessageBox.Show("Files were merged successfully");

            }
            else
            {

                MessageBox.Show("Please enter both a source location and an output file name");
            }
        }

        private void btnOpenFileBrowser_Click(object sender, RoutedEventArgs e)
        {
            FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog();
            // Cancelling keeps the previous folder.
            if (folderBrowserDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                SourceFolder = folderBrowserDialog.SelectedPath;
            }
        }
        #endregion
    }
}
