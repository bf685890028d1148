namespace A {
    using System.Windows.Forms;

    /// <summary>
    /// The setup window: shows the product and the partner that ZC parsed.
    /// </summary>
    internal class FB : Form {
        public FB(bool optionFlag, string serverUrl, string productId, string partnerId, string reportUrl, string logUploadUrl, string extraOption, string configId) {
            Text = Application.ProductName;
            Icon = AD.ApplicationIcon;
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = "Product: " + productId + "\nPartner: " + partnerId;
            Controls.Add(label);
        }
    }
}
