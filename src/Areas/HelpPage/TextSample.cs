namespace cash_supervisores.Areas.HelpPage
{
    /// <summary>
    /// Muestra de texto que la Help Page presenta tal como se le entrega.
    /// </summary>
    public class TextSample
    {
        public TextSample(string text)
        {
            Text = text;
        }

        public string Text { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
