/*
 * Holds a parameterless view model whose Load method switches on a panel name. The only recognised
 * name, HOB_GEAR, runs no statements, and every other name leaves the method without effect.
 */
using DynamicGeometry;
using Freza.Helper;
using Freza.Model;
using Freza.View;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GuiLabs.Undo;
using System.Data.SqlClient;
using System.Windows;
using System.Windows.Forms;

namespace Freza.ViewModel
{
    public class MainMenuViewModel
    {
        public MainMenuViewModel()
        {
        }

        public void Load(string panelName)
        {
            // A string switch matches exactly and case-sensitively, so a null panelName matches no
            // case.
            switch (panelName)
            {
                case "HOB_GEAR":
                   
                    break;

            }
        }
    }
}
