using System.Windows.Forms;
using System.Drawing.Imaging;
using Microsoft.Web.Services2;
using Magic_Screenshot.s.rs;
using Magic_Screenshot.ua.dp.valrilix;

namespace Magic_Screenshot
{
}
