/*
 * Holds worm parameters as plain get/set properties over private fields. Unlike ArchimedWormData,
 * it carries no Range attributes and its setters raise no change notifications. Any value,
 * including 0 or a negative one, is therefore stored as given, and bound views are not told about
 * later changes.
 */
using Freza.Helper;
using Freza.Properties;
using Freza.ViewModel;
using GalaSoft.MvvmLight;
using System.ComponentModel.DataAnnotations;
using System.Windows;

namespace Freza.Model
{
    /// <summary>
    /// ArchimedesWorm, модель червяка ZA-ZK(архимедов, конволютный)
    /// </summary>
    public class ArchimedesWorm : ViewModelBase, System.ComponentModel.INotifyDataErrorInfo
    {
        #region === Variable ===
        private int id;
        private double modul;
        private double coefficientWormDiameter_q;
        private double x;
        private int numberThreadWorm_n;      
        private double wormWorkFaceWidth_b1;
        private double wormGearWorkFaceWidth_b2;
        private int numberTeethWormGear_z2;
        #endregion

        /// <summary>
        /// The empty constructor leaves every field at its default, 0 for all numbers, until the
        /// setters are called.
        /// </summary>
        public ArchimedesWorm()
        { 
        }
        #region === Properties ===
        /// <summary>
        /// Named ID here while ArchimedWormData uses Id, so code moving values between the two
        /// types has to map that name explicitly.
        /// </summary>
        public int ID 
        { 
            get  {  return id; } 
            set { id = value; }
        }
        public double Modul
        {
            get { return modul; }
            set { modul = value; }
        }
        public double CoefficientWormDiameter_q
        {
            get { return coefficientWormDiameter_q; }
            set {  coefficientWormDiameter_q = value; }
        }
        public double X
        {
            get { return x; }
            set { x = value; }
        }       
        public int NumberThreadWorm_n
        {
            get { return numberThreadWorm_n; }
            set { numberThreadWorm_n = value; }
        }
        public double WormWorkFaceWidth_b1
        {
            get { return wormWorkFaceWidth_b1; }
            set { wormWorkFaceWidth_b1 = value; }
        }
        public double WormGearWorkFaceWidth_b2
        {
            get { return wormGearWorkFaceWidth_b2; }
            set { wormGearWorkFaceWidth_b2 = value; }
        }
        public int NumberTeethWormGear_z2
        {
            get { return numberTeethWormGear_z2; }
            set { numberTeethWormGear_z2 = value; }
        }
        #endregion
    }
}
