// Stand-in for Edy's Vehicle Physics' vehicle manager (EVP.VehicleManager): it keeps which vehicle is
// driven and simulates nothing.
namespace EVP
{
    public class VehicleManager : UnityEngine.MonoBehaviour
    {
        public int selectedVehicle = -1;
        public void SelectVehicle(int index) { selectedVehicle = index; }
    }
}
