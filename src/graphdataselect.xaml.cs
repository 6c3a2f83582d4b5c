using System.Windows;



namespace MC406_user_interface
{
	public partial class GraphDataSelect : Window
	{
		public GraphDataSelect()
		{
			this.InitializeComponent();
			// Reads the file chosen for import (CommonResources.ImportGraphFileName) and offers
			// its quantities and time range.
			DataContext = new ViewGraphDataSelect();
		}

       private void ImportBtn_Click(object sender, RoutedEventArgs e)
       {
           // The result goes to the shared CommonResources flag rather than DialogResult; callers
           // read ImportGraphDataOk after the window closes.
           CommonResources.Instance.ImportGraphDataOk = true;  
           this.Close();
       }

       private void CancelBtn_Click(object sender, RoutedEventArgs e)
       {
           // Cleared explicitly so an earlier confirmation is not reused.
           CommonResources.Instance.ImportGraphDataOk = false;  
           this.Close();
       }

    }
}
