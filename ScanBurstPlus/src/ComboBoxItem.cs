namespace ScanBurstPlus
{
	/// <summary>
	/// A combo box entry that shows a job's name and carries its ID.
	/// </summary>
	class ComboBoxItem
	{
		private string _text;
		private string _value;

		public ComboBoxItem(string text, string value)
		{
			_text = text;
			_value = value;
		}

		public string Value()
		{
			return _value;
		}

		public override string ToString()
		{
			return _text;
		}
	}
}
