/*
 * Gives the drawing view a help command that maps a drawing type to a topic tag and opens the
 * application's help file at that topic. Any exception from the cast or the help call is shown in
 * an error message box instead of propagating.
 */
using DynamicGeometry;
using Freza.Helper;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using System;
using System.Windows;
using GuiLabs.Undo;
using System.Windows.Interactivity;
using Freza.Model;
using System.Windows.Forms;

namespace Freza.ViewModel
{
    public class ucDrawingViewModel : ViewModelBase
    {
        public ucDrawingViewModel()
        {
               

           
        }

        private RelayCommand<object> helpCommand;
        public RelayCommand<object> HelpCommand
        {
            get
            {
                // The command is built on first read and the same instance is returned afterwards.
                return helpCommand ?? (helpCommand = new RelayCommand<object>((e) =>
                {
                    try
                    {
                        // Unboxing needs a DrawingType argument; null or another type throws here
                        // and the catch below handles it.
                        Freza.Helper.FrezaCommon.DrawingType param = (Freza.Helper.FrezaCommon.DrawingType)e;

                        string tag = string.Empty;
                        switch (param)
                        {
                            case Helper.FrezaCommon.DrawingType.HobGear:
                                tag = "H4002";
                                break;
                            case Helper.FrezaCommon.DrawingType.HobSplineLine:
                                tag = "H4003";
                                break;
                            case Helper.FrezaCommon.DrawingType.HobArchimedWorm:
                                tag = "H4004";
                                break;
                            // Unmatched types keep the empty tag, and ShowHelp is still called
                            // with it.
                            default:
                                break;
                        }
                        // With a null parent, no WinForms control owns the help window.
                        Help.ShowHelp(null, App.HelpFilePath, tag);
                    }
                    catch (Exception ex)
                    {
                        // The caption is fixed as H4000 whatever the failure.
                        System.Windows.MessageBox.Show(ex.Message + " Kindly Contact To MELRINEX Support Teams", "H4000", MessageBoxButton.OK, MessageBoxImage.Error);

                    }
                }));
            }
        }
        
        
    }

}
