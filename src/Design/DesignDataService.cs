namespace Freza.Design
{
    using System;
    using Model;

    public class DesignDataService
    {
        /// <summary>
        /// Invokes the callback synchronously, always with a fixed item and a null error.
        /// </summary>
        public void GetData(Action<DataItem, Exception> callback)
        {
            var item = new DataItem("Design mode");
            callback(item, null);
        }
    }
}
