using System.ComponentModel;

namespace Ixlavio.Calculation.Isokorb.KST.Main.KstModulParameter
{
    /// <summary>
    /// Holds the verification results of one module for one load case. The Category and Description
    /// attributes group and label these properties in a property grid, so the Description texts are
    /// what users see. Forces and resistances are in kN, and utilisation ratios have no unit.
    /// </summary>
    public class LfErgebnisse
    {
        // Gew ----------------------------

        /// <summary>
        /// Normalkraftbeanspruchung der linken Gewindestange innerhalb eines Moduls in kN
        /// Normalkraft = Nd
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Normalkraft in der linken Gewindestange [kN]")]
        public double NEdlinks { get; set; }

        /// <summary>
        /// Normalkrafttragfähigkeit der linken Gewindestange innerhalb eines Moduls in kN
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Normalkraft Widerstand in der linken Gewindestange [kN]")]
        public double NRdlinks { get; set; }

        /// <summary>
        /// Normalkraftbeanspruchung der rechter Gewindestange innerhalb eines Moduls in kN
        /// Normalkraft = Nd
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Normalkraft in der rechten Gewindestange [kN]")]
        public double NEdrechts { get; set; }

        /// <summary>
        /// Normalkrafttragfähigkeit der rechten Gewindestange innerhalb eines Moduls in kN
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Normalkraft Widerstand in der rechten Gewindestange [kN]")]
        public double NRdrechts { get; set; }

        /// <summary>
        /// Ndz Normalkraft aus Momentbildung der linken und rechten Gewindestangen
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Normalkraft Nx,ed + Normalkraft N(Mz,Ed) aus Moment in z-Richtung [kN],(wenn Moment Mz,Ed wirkt)")]
        public double NEdMz { get; set; }

        /// <summary>
        /// Nrmz Normalkrafttragfähigkeit für die Bedingung 2 bzw. Normalkräfte aus Moment Mz
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Normalkraft Widerstand [kN] (für die Bedingung 2 wenn Moment Mz,Ed wirkt)")]
        public double NRdMz { get; set; }

        /// <summary>
        /// Vy   Querkraftbeanspruchung des Moduls in y-Richtung in kN     Vy,d=VEd mit aktueller Lastfallbezeichung oder *-1
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Querkraft in y-Richtung  des Moduls [kN]")]
        public double VyEd { get; set; }

        /// <summary>
        /// VyGw  Querkrafttragfähigkeit der Gewindestangen in y-Richtung in kN  VyRD,Gew
       /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Querkraft Widerstand in y-Richtung des Moduls [kN]")]
        public double VyRd { get; set; }

        /// <summary>
        /// Vz   Querkraftbeanspruchung des Moduls in z-Richtung in kN Vz,d=VEd
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Querkraft in z-Richtung des Moduls [kN]")]
        public double VzEd { get; set; }

        /// <summary>
        /// VzKorb Querkrafttragfähigkeit eines Isokorbs in z-Richtung in kN VRD,Z
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Querkraft Widerstand in z-Richtung des Moduls [kN]")]
        public double VzRd { get; set; }

        /// <summary>
        /// V    Querkrafttragfähigkeit des Moduls allgemein, d.h. egal ob in y- oder in z-Richtung in kN V,,Rd  
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Gesamtquerkrafttragfähigkeit des Moduls [kN]")]
        public double VEd { get; set; }

        /// <summary>
        /// Querkraftbeanspruchung y- und z-Richtung eines Moduls in kN Vy, VEd
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Gesamtquerkraft V(y+z),Ed des Moduls [kN]")]
        public double VRd { get; set; }

        /// <summary>
        /// Ausnutzungsgrad der Gewindestangen eines Moduls aGew
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Ausnutzungsgrad der Gewindestangen eines Moduls")]
        public double AusnutzungGS { get; set; }

        /// <summary>
        /// Nachweisstatus der Gewindestangen eines Moduls  (Z/D)
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Nachweisstatus beider Gewindestangen (Z/D)")]

        public bool SindGSOk { get; set; }

        /// <summary>
        /// Ausnutzungsgrad der linken Gewindestange  (-)
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Ausnutzungsgrad der linken Gewindestange")]

        public double AusnutzungGSlinks{ get; set; }

        /// <summary>
        /// Nachweisstatus der linken Gewindestange (Z/D)
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Nachweisstatus der linken Gewindestange")]


        public bool IstGSlinksOk{ get; set; }

        /// <summary>
        /// Ausnutzungsgrad der rechten Gewindestange (-)
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Ausnutzungsgrad der rechten Gewindestange")]


        public double AusnutzungGSrechts { get; set; }

        /// <summary>
        /// Nachweisstatus der rechten Gewindestange (Z/D)
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Nachweisstatus der rechten Gewindestange")]


        public bool IstGSrechtsOk { get; set; }

        /// <summary>
        /// Ausnutzungsgrad bei dem Moment Mz beider Gewindestangen (-)
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Ausnutzungsgrad beider Gewindestangen bzgl. Mz")]

        public double AusnutzungGSdMz { get; set; }

        /// <summary>
        /// Nachweisstatus bei dem Moment Mz beider Gewindestangen (Z/D)
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Nachweis beider Gewindestangen bzgl. Mz")]

        public bool IstGSMzOk { get; set; }

        // -------------------------------------------- Q - Modul
        [Category("101 Modulergebnisse")]
        [Description("Ausnutzungsgrad des Q-Moduls bzgl. Vy")]
        public double AusnutzungVy { get; set; }

        /// <summary>
        /// Utilisation of the Q module under the shear force in y direction, usually a ratio of
        /// VyEd to VyRd.
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Ausnutzungsgrad des Q-Moduls bzgl. Vz")]
        public double AusnutzungVz { get; set; }

        /// <summary>
        /// Pass/fail for the Vy check of the Q module. It is kept separately from the utilisation,
        /// so a caller reading it must not assume it was derived from AusnutzungVy being at most 1.
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Nachweisstatus des Q-Moduls bzgl. Vy")]
        public bool IstVyOk { get; set; }

        /// <summary>
        /// Utilisation of the Q module under the combined shear force from the y and z directions.
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Ausnutzungsgrad des Q-Moduls bzgl. V")]
        public double AusnutzungV { get; set; }

        /// <summary>
        /// Pass/fail for the Vz check of the Q module. It pairs with AusnutzungVz.
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Nachweisstatus des Q-Moduls bzgl. Vz")]
        public bool IstVzOk { get; set; }

        /// <summary>
        /// Pass/fail for the combined shear check of the Q module. It pairs with AusnutzungV.
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Nachweisstatus des Q-Moduls bzgl. V")]
        public bool IstVOk { get; set; }

        /// <summary>
        /// Overall utilisation of the module across its individual checks for this load case.
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Gesamtausnutzungsgrad des Moduls")]
        public double AusnutzungModul { get; set; }

        /// <summary>
        /// Overall pass/fail of the module. It is set independently of the individual status flags
        /// above, so whoever fills this object decides how they combine.
        /// </summary>
        [Category("101 Modulergebnisse")]
        [Description("Gesamtnachweisstatus des Moduls")]
        public bool IstModulOk { get; set; }
    }
}
