/*
 * Holds passability data for a grid cell and produces rotated copies. New builds a fresh, enabled
 * CellProperty tagged with the given source object, with the provide and block values of both
 * ground and flying passability rotated through PassabilityUtility.Rotate.
 */
using Utility.GridSystem;
using Utility;
using System;

namespace Pelrero.GridSystem
{
    [Serializable]
    public class CellProperty
    {
        //这个Cell是由哪个Object赋予的
        public object from;

        public bool enable;

        public PassabilityProperty groundPassabilityProp;

        public PassabilityProperty flyingPassabilityProp;

        /// <summary>
        /// Uses this instance only as a template and leaves it unchanged; the copy is always
        /// enabled, whatever the template's enable flag holds.
        /// </summary>
        public CellProperty New(object _from, Rotation4 rotate)
        {
            return new CellProperty
            {
                from = _from,
                enable = true,
                groundPassabilityProp = new PassabilityProperty
                {
                    provide = PassabilityUtility.Rotate(groundPassabilityProp.provide, rotate),
                    block = PassabilityUtility.Rotate(groundPassabilityProp.block, rotate)
                },
                flyingPassabilityProp = new PassabilityProperty
                {
                    provide = PassabilityUtility.Rotate(flyingPassabilityProp.provide, rotate),
                    block = PassabilityUtility.Rotate(flyingPassabilityProp.block, rotate)
                }
            };
        }
    }
}
