namespace A {
    using System.Windows.Forms;

    /// <summary>
    /// The setup window: keeps the values ZC parsed and shows the product and the partner.
    /// </summary>
    internal class FB : Form {
        private readonly bool _optionFlag;
        private readonly string _serverUrl;
        private readonly string _productId;
        private readonly string _partnerId;
        private readonly string _reportUrl;
        private readonly string _logUploadUrl;
        private readonly string _extraOption;
        private readonly string _configId;

        public FB(bool optionFlag, string serverUrl, string productId, string partnerId, string reportUrl, string logUploadUrl, string extraOption, string configId) {
            _optionFlag = optionFlag;
            _serverUrl = serverUrl;
            _productId = productId;
            _partnerId = partnerId;
            _reportUrl = reportUrl;
            _logUploadUrl = logUploadUrl;
            _extraOption = extraOption;
            _configId = configId;
            Text = Application.ProductName;
            Icon = AD.ApplicationIcon;
            Label label = new Label();
            label.Dock = DockStyle.Fill;
            label.Text = "Product: " + productId + "\nPartner: " + partnerId;
            Controls.Add(label);
        }
    }
}
