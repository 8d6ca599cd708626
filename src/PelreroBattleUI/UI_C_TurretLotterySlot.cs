/*
 * Fills a turret lottery slot from a ConstructSetting by handing its GetTitle text and Icon
 * texture to the private name and icon setters; setting must not be null.
 */
using Pelrero.ConstructSystem;

namespace PelreroBattleUI
{
    public class UI_C_TurretLotterySlot
    {
        public void SetSetting( ConstructSetting setting )
        {
            SetName( setting.GetTitle() );
            SetIcon( setting.Icon );
        }

        private void SetName( string name )
        {
        }

        private void SetIcon( UnityEngine.Texture2D texture )
        {
        }
    }
}
