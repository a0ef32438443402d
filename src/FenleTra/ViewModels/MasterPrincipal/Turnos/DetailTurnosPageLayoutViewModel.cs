/*
 * Loads one class slot for a given date from the web service and exposes it to a page as bindable
 * flags and sixty numbered seat slots. The constructor stores the slot id and date, creates three
 * commands and starts LoadDetailTurnos without awaiting it. LoadDetailTurnos first sets the button
 * flags from the slot's Cupo and ListaEspera values. It then requests a seat map, and when that
 * map has rows it overrides those flags and fills each PhotoConvertN and IsVisibleN pair from the
 * row whose Posicion is N. The three commands send reservation requests to one endpoint for the
 * stored id and date and the current user, and only the per-seat booking reloads the screen
 * afterwards.
 */
using FenleTra.DbLocal;
using FenleTra.Dependency;
using FenleTra.Helpers;
using FenleTra.Models;
using FenleTra.Services;
using FenleTra.ViewModels.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;

namespace FenleTra.ViewModels.MasterPrincipal.Turnos
{
    /// <summary>
    /// Every bindable property below stores its value through SetProperty from MasterViewModel.
    /// Apart from those backing fields, the only state is the two strings captured by the
    /// constructor, and all commands and loads work from them.
    /// </summary>
    public class DetailTurnosPageLayoutViewModel : MasterViewModel
    {
        /// <summary>
        /// Id is the slot identifier and turnoFecha the date text. Every request here sends both
        /// unchanged as the id and fecha query values. TurnoFecha must be assigned before
        /// LoadDetailTurnos starts, because that method reads the field and does not take the date
        /// as a parameter. The commands are created before the load so that a page binding to them
        /// right after construction finds them set. The constructor returns once the load reaches
        /// its first await, so callers first see default values: every flag false, no images and no
        /// Detail.
        /// </summary>
        public DetailTurnosPageLayoutViewModel(string Id, string turnoFecha)
        {
            IDDetail = Id;
            TurnoFecha = turnoFecha;
            // Wraps a parameterless method, so any CommandParameter supplied by the view is not
            // used.
            ReservaClaseCommand = new Command(ReservaClaseCommandExecuted);
            // The method takes an object, so this uses the Command overload that forwards the
            // view's CommandParameter, and that value becomes the seat code codigo.
            ReservaClaseCommandPos = new Command(ReservaClaseCommandPosExecuted);
            // The command has no CanExecute delegate, so it can always be invoked. The
            // isEnabledLista check inside the method is what keeps the request from being sent.
            ReservaListaCommand = new Command(ReservaListaCommandExecuted);
            // Passes the parameter Id, which equals IDDetail at this point. The reload after a
            // seat booking passes IDDetail, so both calls ask for the same slot.
            LoadDetailTurnos(Id);
        }

        /// <summary>
        /// Slot identifier, assigned only in the constructor. All three reservation requests send
        /// it as the id value, and the reload after a seat booking uses it too, so one instance
        /// always works on a single slot.
        /// </summary>
        string IDDetail;
        /// <summary>
        /// Date text, assigned only in the constructor. It is concatenated into every request URL
        /// as fecha exactly as given, with no parsing or formatting here. To show another date,
        /// create a new instance.
        /// </summary>
        string TurnoFecha;

        /// <summary>
        /// Null until a load gets at least one detail row. It then becomes an empty
        /// DetailTurnosModel while the seat map is requested, and afterwards the first detail row.
        /// If the seat request throws, the empty model remains. If the first response is null or
        /// empty, the previous value is kept.
        /// </summary>
        DetailTurnosModel detail;
        public DetailTurnosModel Detail
        {
            get { return detail; }
            set
            {
                SetProperty(ref detail, value);
            }
        }

        /// <summary>
        /// Reset to a new empty DetailTurnosSalasModel at the start of every load, including
        /// reloads, and before any request. It is then set to the first seat row in response order,
        /// whatever that row's Posicion, so it stays empty whenever the seat map has no rows or a
        /// request fails.
        /// </summary>
        DetailTurnosSalasModel detailSalas;
        public DetailTurnosSalasModel DetailSalas
        {
            get { return detailSalas; }
            set
            {
                SetProperty(ref detailSalas, value);
            }
        }

        bool isEnabled;
        /// <summary>
        /// Enables the plain booking action. A load sets it true whenever the first response has a
        /// row and sets it false only in the Cupo "0" case with a nonzero ListaEspera. A successful
        /// class or seat booking also sets it false. With Cupo "0" and ListaEspera "0" it stays
        /// true while IsVisible is false.
        /// </summary>
        public bool IsEnabled
        {
            get { return isEnabled; }
            set
            {
                SetProperty(ref isEnabled, value);
            }
        }

        bool isVisible;
        /// <summary>
        /// Ends a load true only when Cupo is text other than "0" and the seat map is null or
        /// empty. A seat map with rows always sets it false, and neither booking command changes
        /// it.
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                SetProperty(ref isVisible, value);
            }
        }

        bool isEnabledLista;
        /// <summary>
        /// ReservaListaCommandExecuted reads its backing field as the guard for sending the
        /// waiting-list request. A load leaves it true only for Cupo "0" with a ListaEspera other
        /// than "0" and no seat rows. A successful waiting-list request sets it false.
        /// </summary>
        public bool IsEnabledLista
        {
            get { return isEnabledLista; }
            set
            {
                SetProperty(ref isEnabledLista, value);
            }
        }

        bool isVisibleLista;
        /// <summary>
        /// LoadDetailTurnos always assigns it the same value as IsEnabledLista. Only the
        /// waiting-list success path changes one of them without the other, so after joining the
        /// list the list stays visible but disabled.
        /// </summary>
        public bool IsVisibleLista
        {
            get { return isVisibleLista; }
            set
            {
                SetProperty(ref isVisibleLista, value);
            }
        }

        /// <summary>
        /// Slot 1 of sixty. It holds what ImageConvert.ConvertToBase returns for the Icono of a
        /// seat row whose Posicion is exactly "1". Every later PhotoConvertN and IsVisibleN pair
        /// follows the same pattern for slot N and has no logic of its own. A slot is only ever
        /// written when a row with its number arrives.
        /// </summary>
        ImageSource photoConvert1;
        public ImageSource PhotoConvert1
        {
            get { return photoConvert1; }
            set
            {
                SetProperty(ref photoConvert1, value);
            }
        }

        /// <summary>
        /// Becomes true only when a seat row for position 1 has Estado "1". LoadDetailTurnos never
        /// assigns false to any IsVisibleN. Once true, a flag stays true for the life of this
        /// instance, including across the reload after a seat booking.
        /// </summary>
        bool isVisible1;
        public bool IsVisible1
        {
            get { return isVisible1; }
            set
            {
                SetProperty(ref isVisible1, value);
            }
        }

        ImageSource photoConvert2;
        public ImageSource PhotoConvert2
        {
            get { return photoConvert2; }
            set
            {
                SetProperty(ref photoConvert2, value);
            }
        }

        bool isVisible2;
        public bool IsVisible2
        {
            get { return isVisible2; }
            set
            {
                SetProperty(ref isVisible2, value);
            }
        }

        ImageSource photoConvert3;
        public ImageSource PhotoConvert3
        {
            get { return photoConvert3; }
            set
            {
                SetProperty(ref photoConvert3, value);
            }
        }

        bool isVisible3;
        public bool IsVisible3
        {
            get { return isVisible3; }
            set
            {
                SetProperty(ref isVisible3, value);
            }
        }

        ImageSource photoConvert4;
        public ImageSource PhotoConvert4
        {
            get { return photoConvert4; }
            set
            {
                SetProperty(ref photoConvert4, value);
            }
        }

        bool isVisible4;
        public bool IsVisible4
        {
            get { return isVisible4; }
            set
            {
                SetProperty(ref isVisible4, value);
            }
        }

        ImageSource photoConvert5;
        public ImageSource PhotoConvert5
        {
            get { return photoConvert5; }
            set
            {
                SetProperty(ref photoConvert5, value);
            }
        }

        bool isVisible5;
        public bool IsVisible5
        {
            get { return isVisible5; }
            set
            {
                SetProperty(ref isVisible5, value);
            }
        }

        ImageSource photoConvert6;
        public ImageSource PhotoConvert6
        {
            get { return photoConvert6; }
            set
            {
                SetProperty(ref photoConvert6, value);
            }
        }

        bool isVisible6;
        public bool IsVisible6
        {
            get { return isVisible6; }
            set
            {
                SetProperty(ref isVisible6, value);
            }
        }

        ImageSource photoConvert7;
        public ImageSource PhotoConvert7
        {
            get { return photoConvert7; }
            set
            {
                SetProperty(ref photoConvert7, value);
            }
        }

        bool isVisible7;
        public bool IsVisible7
        {
            get { return isVisible7; }
            set
            {
                SetProperty(ref isVisible7, value);
            }
        }

        ImageSource photoConvert8;
        public ImageSource PhotoConvert8
        {
            get { return photoConvert8; }
            set
            {
                SetProperty(ref photoConvert8, value);
            }
        }

        bool isVisible8;
        public bool IsVisible8
        {
            get { return isVisible8; }
            set
            {
                SetProperty(ref isVisible8, value);
            }
        }

        ImageSource photoConvert9;
        public ImageSource PhotoConvert9
        {
            get { return photoConvert9; }
            set
            {
                SetProperty(ref photoConvert9, value);
            }
        }

        bool isVisible9;
        public bool IsVisible9
        {
            get { return isVisible9; }
            set
            {
                SetProperty(ref isVisible9, value);
            }
        }

        ImageSource photoConvert10;
        public ImageSource PhotoConvert10
        {
            get { return photoConvert10; }
            set
            {
                SetProperty(ref photoConvert10, value);
            }
        }

        bool isVisible10;
        public bool IsVisible10
        {
            get { return isVisible10; }
            set
            {
                SetProperty(ref isVisible10, value);
            }
        }

        ImageSource photoConvert11;
        public ImageSource PhotoConvert11
        {
            get { return photoConvert11; }
            set
            {
                SetProperty(ref photoConvert11, value);
            }
        }

        bool isVisible11;
        public bool IsVisible11
        {
            get { return isVisible11; }
            set
            {
                SetProperty(ref isVisible11, value);
            }
        }

        ImageSource photoConvert12;
        public ImageSource PhotoConvert12
        {
            get { return photoConvert12; }
            set
            {
                SetProperty(ref photoConvert12, value);
            }
        }

        bool isVisible12;
        public bool IsVisible12
        {
            get { return isVisible12; }
            set
            {
                SetProperty(ref isVisible12, value);
            }
        }

        ImageSource photoConvert13;
        public ImageSource PhotoConvert13
        {
            get { return photoConvert13; }
            set
            {
                SetProperty(ref photoConvert13, value);
            }
        }

        bool isVisible13;
        public bool IsVisible13
        {
            get { return isVisible13; }
            set
            {
                SetProperty(ref isVisible13, value);
            }
        }

        ImageSource photoConvert14;
        public ImageSource PhotoConvert14
        {
            get { return photoConvert14; }
            set
            {
                SetProperty(ref photoConvert14, value);
            }
        }

        bool isVisible14;
        public bool IsVisible14
        {
            get { return isVisible14; }
            set
            {
                SetProperty(ref isVisible14, value);
            }
        }

        ImageSource photoConvert15;
        public ImageSource PhotoConvert15
        {
            get { return photoConvert15; }
            set
            {
                SetProperty(ref photoConvert15, value);
            }
        }

        bool isVisible15;
        public bool IsVisible15
        {
            get { return isVisible15; }
            set
            {
                SetProperty(ref isVisible15, value);
            }
        }

        ImageSource photoConvert16;
        public ImageSource PhotoConvert16
        {
            get { return photoConvert16; }
            set
            {
                SetProperty(ref photoConvert16, value);
            }
        }

        bool isVisible16;
        public bool IsVisible16
        {
            get { return isVisible16; }
            set
            {
                SetProperty(ref isVisible16, value);
            }
        }

        ImageSource photoConvert17;
        public ImageSource PhotoConvert17
        {
            get { return photoConvert17; }
            set
            {
                SetProperty(ref photoConvert17, value);
            }
        }

        bool isVisible17;
        public bool IsVisible17
        {
            get { return isVisible17; }
            set
            {
                SetProperty(ref isVisible17, value);
            }
        }

        ImageSource photoConvert18;
        public ImageSource PhotoConvert18
        {
            get { return photoConvert18; }
            set
            {
                SetProperty(ref photoConvert18, value);
            }
        }

        bool isVisible18;
        public bool IsVisible18
        {
            get { return isVisible18; }
            set
            {
                SetProperty(ref isVisible18, value);
            }
        }

        ImageSource photoConvert19;
        public ImageSource PhotoConvert19
        {
            get { return photoConvert19; }
            set
            {
                SetProperty(ref photoConvert19, value);
            }
        }

        bool isVisible19;
        public bool IsVisible19
        {
            get { return isVisible19; }
            set
            {
                SetProperty(ref isVisible19, value);
            }
        }

        ImageSource photoConvert20;
        public ImageSource PhotoConvert20
        {
            get { return photoConvert20; }
            set
            {
                SetProperty(ref photoConvert20, value);
            }
        }

        bool isVisible20;
        public bool IsVisible20
        {
            get { return isVisible20; }
            set
            {
                SetProperty(ref isVisible20, value);
            }
        }

        ImageSource photoConvert21;
        public ImageSource PhotoConvert21
        {
            get { return photoConvert21; }
            set
            {
                SetProperty(ref photoConvert21, value);
            }
        }

        bool isVisible21;
        public bool IsVisible21
        {
            get { return isVisible21; }
            set
            {
                SetProperty(ref isVisible21, value);
            }
        }

        ImageSource photoConvert22;
        public ImageSource PhotoConvert22
        {
            get { return photoConvert22; }
            set
            {
                SetProperty(ref photoConvert22, value);
            }
        }

        bool isVisible22;
        public bool IsVisible22
        {
            get { return isVisible22; }
            set
            {
                SetProperty(ref isVisible22, value);
            }
        }

        ImageSource photoConvert23;
        public ImageSource PhotoConvert23
        {
            get { return photoConvert23; }
            set
            {
                SetProperty(ref photoConvert23, value);
            }
        }

        bool isVisible23;
        public bool IsVisible23
        {
            get { return isVisible23; }
            set
            {
                SetProperty(ref isVisible23, value);
            }
        }

        ImageSource photoConvert24;
        public ImageSource PhotoConvert24
        {
            get { return photoConvert24; }
            set
            {
                SetProperty(ref photoConvert24, value);
            }
        }

        bool isVisible24;
        public bool IsVisible24
        {
            get { return isVisible24; }
            set
            {
                SetProperty(ref isVisible24, value);
            }
        }

        ImageSource photoConvert25;
        public ImageSource PhotoConvert25
        {
            get { return photoConvert25; }
            set
            {
                SetProperty(ref photoConvert25, value);
            }
        }

        bool isVisible25;
        public bool IsVisible25
        {
            get { return isVisible25; }
            set
            {
                SetProperty(ref isVisible25, value);
            }
        }

        ImageSource photoConvert26;
        public ImageSource PhotoConvert26
        {
            get { return photoConvert26; }
            set
            {
                SetProperty(ref photoConvert26, value);
            }
        }

        bool isVisible26;
        public bool IsVisible26
        {
            get { return isVisible26; }
            set
            {
                SetProperty(ref isVisible26, value);
            }
        }

        ImageSource photoConvert27;
        public ImageSource PhotoConvert27
        {
            get { return photoConvert27; }
            set
            {
                SetProperty(ref photoConvert27, value);
            }
        }

        bool isVisible27;
        public bool IsVisible27
        {
            get { return isVisible27; }
            set
            {
                SetProperty(ref isVisible27, value);
            }
        }

        ImageSource photoConvert28;
        public ImageSource PhotoConvert28
        {
            get { return photoConvert28; }
            set
            {
                SetProperty(ref photoConvert28, value);
            }
        }

        bool isVisible28;
        public bool IsVisible28
        {
            get { return isVisible28; }
            set
            {
                SetProperty(ref isVisible28, value);
            }
        }

        ImageSource photoConvert29;
        public ImageSource PhotoConvert29
        {
            get { return photoConvert29; }
            set
            {
                SetProperty(ref photoConvert29, value);
            }
        }

        bool isVisible29;
        public bool IsVisible29
        {
            get { return isVisible29; }
            set
            {
                SetProperty(ref isVisible29, value);
            }
        }

        ImageSource photoConvert30;
        public ImageSource PhotoConvert30
        {
            get { return photoConvert30; }
            set
            {
                SetProperty(ref photoConvert30, value);
            }
        }

        bool isVisible30;
        public bool IsVisible30
        {
            get { return isVisible30; }
            set
            {
                SetProperty(ref isVisible30, value);
            }
        }

        ImageSource photoConvert31;
        public ImageSource PhotoConvert31
        {
            get { return photoConvert31; }
            set
            {
                SetProperty(ref photoConvert31, value);
            }
        }

        bool isVisible31;
        public bool IsVisible31
        {
            get { return isVisible31; }
            set
            {
                SetProperty(ref isVisible31, value);
            }
        }

        ImageSource photoConvert32;
        public ImageSource PhotoConvert32
        {
            get { return photoConvert32; }
            set
            {
                SetProperty(ref photoConvert32, value);
            }
        }

        bool isVisible32;
        public bool IsVisible32
        {
            get { return isVisible32; }
            set
            {
                SetProperty(ref isVisible32, value);
            }
        }

        ImageSource photoConvert33;
        public ImageSource PhotoConvert33
        {
            get { return photoConvert33; }
            set
            {
                SetProperty(ref photoConvert33, value);
            }
        }

        bool isVisible33;
        public bool IsVisible33
        {
            get { return isVisible33; }
            set
            {
                SetProperty(ref isVisible33, value);
            }
        }

        ImageSource photoConvert34;
        public ImageSource PhotoConvert34
        {
            get { return photoConvert34; }
            set
            {
                SetProperty(ref photoConvert34, value);
            }
        }

        bool isVisible34;
        public bool IsVisible34
        {
            get { return isVisible34; }
            set
            {
                SetProperty(ref isVisible34, value);
            }
        }

        ImageSource photoConvert35;
        public ImageSource PhotoConvert35
        {
            get { return photoConvert35; }
            set
            {
                SetProperty(ref photoConvert35, value);
            }
        }

        bool isVisible35;
        public bool IsVisible35
        {
            get { return isVisible35; }
            set
            {
                SetProperty(ref isVisible35, value);
            }
        }

        ImageSource photoConvert36;
        public ImageSource PhotoConvert36
        {
            get { return photoConvert36; }
            set
            {
                SetProperty(ref photoConvert36, value);
            }
        }

        bool isVisible36;
        public bool IsVisible36
        {
            get { return isVisible36; }
            set
            {
                SetProperty(ref isVisible36, value);
            }
        }

        ImageSource photoConvert37;
        public ImageSource PhotoConvert37
        {
            get { return photoConvert37; }
            set
            {
                SetProperty(ref photoConvert37, value);
            }
        }

        bool isVisible37;
        public bool IsVisible37
        {
            get { return isVisible37; }
            set
            {
                SetProperty(ref isVisible37, value);
            }
        }

        ImageSource photoConvert38;
        public ImageSource PhotoConvert38
        {
            get { return photoConvert38; }
            set
            {
                SetProperty(ref photoConvert38, value);
            }
        }

        bool isVisible38;
        public bool IsVisible38
        {
            get { return isVisible38; }
            set
            {
                SetProperty(ref isVisible38, value);
            }
        }

        ImageSource photoConvert39;
        public ImageSource PhotoConvert39
        {
            get { return photoConvert39; }
            set
            {
                SetProperty(ref photoConvert39, value);
            }
        }

        bool isVisible39;
        public bool IsVisible39
        {
            get { return isVisible39; }
            set
            {
                SetProperty(ref isVisible39, value);
            }
        }

        ImageSource photoConvert40;
        public ImageSource PhotoConvert40
        {
            get { return photoConvert40; }
            set
            {
                SetProperty(ref photoConvert40, value);
            }
        }

        bool isVisible40;
        public bool IsVisible40
        {
            get { return isVisible40; }
            set
            {
                SetProperty(ref isVisible40, value);
            }
        }

        ImageSource photoConvert41;
        public ImageSource PhotoConvert41
        {
            get { return photoConvert41; }
            set
            {
                SetProperty(ref photoConvert41, value);
            }
        }

        bool isVisible41;
        public bool IsVisible41
        {
            get { return isVisible41; }
            set
            {
                SetProperty(ref isVisible41, value);
            }
        }

        ImageSource photoConvert42;
        public ImageSource PhotoConvert42
        {
            get { return photoConvert42; }
            set
            {
                SetProperty(ref photoConvert42, value);
            }
        }

        bool isVisible42;
        public bool IsVisible42
        {
            get { return isVisible42; }
            set
            {
                SetProperty(ref isVisible42, value);
            }
        }

        ImageSource photoConvert43;
        public ImageSource PhotoConvert43
        {
            get { return photoConvert43; }
            set
            {
                SetProperty(ref photoConvert43, value);
            }
        }

        bool isVisible43;
        public bool IsVisible43
        {
            get { return isVisible43; }
            set
            {
                SetProperty(ref isVisible43, value);
            }
        }

        ImageSource photoConvert44;
        public ImageSource PhotoConvert44
        {
            get { return photoConvert44; }
            set
            {
                SetProperty(ref photoConvert44, value);
            }
        }

        bool isVisible44;
        public bool IsVisible44
        {
            get { return isVisible44; }
            set
            {
                SetProperty(ref isVisible44, value);
            }
        }

        ImageSource photoConvert45;
        public ImageSource PhotoConvert45
        {
            get { return photoConvert45; }
            set
            {
                SetProperty(ref photoConvert45, value);
            }
        }

        bool isVisible45;
        public bool IsVisible45
        {
            get { return isVisible45; }
            set
            {
                SetProperty(ref isVisible45, value);
            }
        }

        ImageSource photoConvert46;
        public ImageSource PhotoConvert46
        {
            get { return photoConvert46; }
            set
            {
                SetProperty(ref photoConvert46, value);
            }
        }

        bool isVisible46;
        public bool IsVisible46
        {
            get { return isVisible46; }
            set
            {
                SetProperty(ref isVisible46, value);
            }
        }

        ImageSource photoConvert47;
        public ImageSource PhotoConvert47
        {
            get { return photoConvert47; }
            set
            {
                SetProperty(ref photoConvert47, value);
            }
        }

        bool isVisible47;
        public bool IsVisible47
        {
            get { return isVisible47; }
            set
            {
                SetProperty(ref isVisible47, value);
            }
        }

        ImageSource photoConvert48;
        public ImageSource PhotoConvert48
        {
            get { return photoConvert48; }
            set
            {
                SetProperty(ref photoConvert48, value);
            }
        }

        bool isVisible48;
        public bool IsVisible48
        {
            get { return isVisible48; }
            set
            {
                SetProperty(ref isVisible48, value);
            }
        }

        ImageSource photoConvert49;
        public ImageSource PhotoConvert49
        {
            get { return photoConvert49; }
            set
            {
                SetProperty(ref photoConvert49, value);
            }
        }

        bool isVisible49;
        public bool IsVisible49
        {
            get { return isVisible49; }
            set
            {
                SetProperty(ref isVisible49, value);
            }
        }

        ImageSource photoConvert50;
        public ImageSource PhotoConvert50
        {
            get { return photoConvert50; }
            set
            {
                SetProperty(ref photoConvert50, value);
            }
        }

        bool isVisible50;
        public bool IsVisible50
        {
            get { return isVisible50; }
            set
            {
                SetProperty(ref isVisible50, value);
            }
        }

        ImageSource photoConvert51;
        public ImageSource PhotoConvert51
        {
            get { return photoConvert51; }
            set
            {
                SetProperty(ref photoConvert51, value);
            }
        }

        bool isVisible51;
        public bool IsVisible51
        {
            get { return isVisible51; }
            set
            {
                SetProperty(ref isVisible51, value);
            }
        }

        ImageSource photoConvert52;
        public ImageSource PhotoConvert52
        {
            get { return photoConvert52; }
            set
            {
                SetProperty(ref photoConvert52, value);
            }
        }

        bool isVisible52;
        public bool IsVisible52
        {
            get { return isVisible52; }
            set
            {
                SetProperty(ref isVisible52, value);
            }
        }

        ImageSource photoConvert53;
        public ImageSource PhotoConvert53
        {
            get { return photoConvert53; }
            set
            {
                SetProperty(ref photoConvert53, value);
            }
        }

        bool isVisible53;
        public bool IsVisible53
        {
            get { return isVisible53; }
            set
            {
                SetProperty(ref isVisible53, value);
            }
        }

        ImageSource photoConvert54;
        public ImageSource PhotoConvert54
        {
            get { return photoConvert54; }
            set
            {
                SetProperty(ref photoConvert54, value);
            }
        }

        bool isVisible54;
        public bool IsVisible54
        {
            get { return isVisible54; }
            set
            {
                SetProperty(ref isVisible54, value);
            }
        }

        ImageSource photoConvert55;
        public ImageSource PhotoConvert55
        {
            get { return photoConvert55; }
            set
            {
                SetProperty(ref photoConvert55, value);
            }
        }

        bool isVisible55;
        public bool IsVisible55
        {
            get { return isVisible55; }
            set
            {
                SetProperty(ref isVisible55, value);
            }
        }

        /// <summary>
        /// Slots are independent: a missing position leaves its image and flag as an earlier load
        /// left them, or at their defaults on the first load.
        /// </summary>
        ImageSource photoConvert56;
        public ImageSource PhotoConvert56
        {
            get { return photoConvert56; }
            set
            {
                SetProperty(ref photoConvert56, value);
            }
        }

        bool isVisible56;
        public bool IsVisible56
        {
            get { return isVisible56; }
            set
            {
                SetProperty(ref isVisible56, value);
            }
        }

        ImageSource photoConvert57;
        public ImageSource PhotoConvert57
        {
            get { return photoConvert57; }
            set
            {
                SetProperty(ref photoConvert57, value);
            }
        }

        bool isVisible57;
        public bool IsVisible57
        {
            get { return isVisible57; }
            set
            {
                SetProperty(ref isVisible57, value);
            }
        }

        ImageSource photoConvert58;
        public ImageSource PhotoConvert58
        {
            get { return photoConvert58; }
            set
            {
                SetProperty(ref photoConvert58, value);
            }
        }

        bool isVisible58;
        public bool IsVisible58
        {
            get { return isVisible58; }
            set
            {
                SetProperty(ref isVisible58, value);
            }
        }

        ImageSource photoConvert59;
        public ImageSource PhotoConvert59
        {
            get { return photoConvert59; }
            set
            {
                SetProperty(ref photoConvert59, value);
            }
        }

        bool isVisible59;
        public bool IsVisible59
        {
            get { return isVisible59; }
            set
            {
                SetProperty(ref isVisible59, value);
            }
        }

        /// <summary>
        /// Position 60 is the highest slot. A Posicion above "60", or any text that is not exactly
        /// "1" to "60" such as "07" or " 5", matches no branch and is dropped.
        /// </summary>
        ImageSource photoConvert60;
        public ImageSource PhotoConvert60
        {
            get { return photoConvert60; }
            set
            {
                SetProperty(ref photoConvert60, value);
            }
        }

        bool isVisible60;
        public bool IsVisible60
        {
            get { return isVisible60; }
            set
            {
                SetProperty(ref isVisible60, value);
            }
        }

        /// <summary>
        /// Fetches the class detail and then the seat map for IDDetail on TurnoFecha, and sets the
        /// button flags and the sixty seat slots. It is async void, so callers, including the
        /// constructor, return before it finishes and cannot observe its exceptions. Any exception
        /// hides the progress dialog and is reported as an error, which leaves whatever state was
        /// set up to that point.
        /// </summary>
        public async void LoadDetailTurnos(string Id)
        {
            // Everything up to the final hide runs inside this try, so a failure in the user
            // lookup, either request, or an icon conversion goes to the catch instead of leaving
            // the dialog open.
            try
            {
                // Shown before any work. The hide after the try body and the hide in the catch
                // cover both ways out of the method, including a null or empty first response.
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();
                // Cleared before the requests, so a reload cannot keep the previous first seat row
                // when the new seat map is empty or the request fails.
                DetailSalas = new DetailTurnosSalasModel();

                DbContext dbContext = new DbContext();
                // The current user is read from the local database for its Client value. If the
                // lookup yields null, reading _user.Client throws and the catch shows the
                // connection error message.
                var _user = dbContext.GetUsuario();
                ServiceClient client = new ServiceClient();
                // First request: the slot detail for the stored date, returned as a list of
                // DetailTurnosModel. Client, Id and TurnoFecha are concatenated into the query
                // string exactly as they are. The call is awaited, so its failure also lands in
                // the catch.
                var response = await client.GetListAllWithParam<List<DetailTurnosModel>>(Configuration.BaseUrl, "pnl/spapp/wsturnero_detalle_x_fecha" + "?client=" + _user.Client + "&id=" + Id + "&fecha=" + TurnoFecha + "");
                // A null response skips every assignment below and only hides the dialog. Every
                // property keeps its value, except DetailSalas, which was already reset.
                if (response != null)
                {
                    if (response.Count > 0)
                    {
                        // Turned on as soon as there is at least one row. The Cupo branch below
                        // may turn it off again.
                        IsEnabled = true;
                        // Only the first detail row is used and any further rows are ignored.
                        // Count is above zero here, so this returns an element of the list.
                        var _detailResponse = response.FirstOrDefault();
                        // Cupo and ListaEspera are compared as strings. Only the exact text "0"
                        // counts as zero, so "00" or " 0" would take the nonzero branch.
                        if (_detailResponse.Cupo == "0")
                        {
                            if (_detailResponse.ListaEspera != "0")
                            {
                                // Worked case: Cupo "0" and ListaEspera "3" hide and disable the
                                // class button and show and enable the waiting list. This is the
                                // only case where a load leaves the waiting-list request able to
                                // run.
                                IsVisible = false;
                                IsEnabled = false;
                                IsVisibleLista = true;
                                IsEnabledLista = true;
                            }
                            else
                            {
                                // Cupo "0" and ListaEspera "0": both buttons are hidden, while
                                // IsEnabled keeps the true set above.
                                IsVisible = false;
                                IsVisibleLista = false;
                                IsEnabledLista = false;
                            }
                        }
                        else
                        {
                            // Any Cupo other than "0", for example "4", shows the class button and
                            // hides the waiting list. IsEnabled stays true.
                            IsVisible = true;
                            IsVisibleLista = false;
                            IsEnabledLista = false;
                        }

                        // Placeholder so Detail is an empty model while the seat map loads. It is
                        // replaced by the first detail row in both branches below once the second
                        // request returns.
                        Detail = new DetailTurnosModel();
                        // Second request: the seat map for the same client, id and date, with one
                        // DetailTurnosSalasModel per seat. It uses the same client instance and
                        // runs only after the first request has finished.
                        var responses = await client.GetListAllWithParam<List<DetailTurnosSalasModel>>(Configuration.BaseUrl, "pnl/spapp/wsturnero_detalle_x_fecha_salas" + "?client=" + _user.Client + "&id=" + Id + "&fecha=" + TurnoFecha + "");
                        // When the seat map comes back with seat rows, this block overrides the
                        // flags chosen from Cupo, as the seats are booked one by one. The class
                        // button and both waiting-list flags end up hidden. IsEnabled keeps the
                        // value set above. The Cupo-based choice stands when this second response
                        // is null or empty.
                        if (responses != null && responses.Count > 0)
                        {
                            IsVisible = false;
                            IsVisibleLista = false;
                            IsEnabledLista = false;
                            // The first detail row is published only after the seat request
                            // returns. Detail therefore never shows the first response's values
                            // while the seat map is still loading.
                            Detail = _detailResponse;
                            if (responses.Count > 0)
                            {
                                // Marks whether DetailSalas has been taken: 0 before the first row
                                // is seen, 1 after.
                                int ind = 0;
                                foreach (var item in responses)
                                {
                                    #region Mostran Datos Salas
                                    // The first row in response order becomes DetailSalas, even if
                                    // its Posicion matches no slot. This is a plain if and not
                                    // part of the chain below, so that row is also checked against
                                    // the positions.
                                    if (ind == 0)
                                    {
                                        DetailSalas = item;
                                        ind = 1;
                                    }
                                    // Posicion is matched as exact text against "1" to "60". A
                                    // matched row always replaces that slot's image, and it sets
                                    // the slot's flag only when Estado is "1". Worked case: rows
                                    // (Posicion "5", Estado "1") then (Posicion "5", Estado "0")
                                    // leave PhotoConvert5 with the second row's icon and
                                    // IsVisible5 true from the first.
                                    if (item.Posicion == "1")
                                    {
                                        // The converted icon is assigned whatever the seat's
                                        // Estado. If the conversion throws, the loop stops, later
                                        // rows are not applied and the catch runs.
                                        PhotoConvert1 = ImageConvert.ConvertToBase(item.Icono);
                                        // An Estado other than "1" leaves the flag as it was; it
                                        // is not set to false.
                                        if (item.Estado == "1")
                                        {
                                            IsVisible1 = true;
                                        }
                                    }
                                    else if (item.Posicion == "2")
                                    {
                                        PhotoConvert2 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible2 = true;
                                        }
                                    }
                                    else if (item.Posicion == "3")
                                    {
                                        PhotoConvert3 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible3 = true;
                                        }
                                    }
                                    else if (item.Posicion == "4")
                                    {
                                        PhotoConvert4 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible4 = true;
                                        }
                                    }
                                    else if (item.Posicion == "5")
                                    {
                                        PhotoConvert5 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible5 = true;
                                        }
                                    }
                                    else if (item.Posicion == "6")
                                    {
                                        PhotoConvert6 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible6 = true;
                                        }
                                    }
                                    else if (item.Posicion == "7")
                                    {
                                        PhotoConvert7 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible7 = true;
                                        }
                                    }
                                    else if (item.Posicion == "8")
                                    {
                                        PhotoConvert8 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible8 = true;
                                        }
                                    }
                                    else if (item.Posicion == "9")
                                    {
                                        PhotoConvert9 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible9 = true;
                                        }
                                    }
                                    else if (item.Posicion == "10")
                                    {
                                        PhotoConvert10 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible10 = true;
                                        }
                                    }
                                    else if (item.Posicion == "11")
                                    {
                                        PhotoConvert11 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible11 = true;
                                        }
                                    }
                                    else if (item.Posicion == "12")
                                    {
                                        PhotoConvert12 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible12 = true;
                                        }
                                    }
                                    else if (item.Posicion == "13")
                                    {
                                        PhotoConvert13 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible13 = true;
                                        }
                                    }
                                    else if (item.Posicion == "14")
                                    {
                                        PhotoConvert14 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible14 = true;
                                        }
                                    }
                                    else if (item.Posicion == "15")
                                    {
                                        PhotoConvert15 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible15 = true;
                                        }
                                    }
                                    else if (item.Posicion == "16")
                                    {
                                        PhotoConvert16 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible16 = true;
                                        }
                                    }
                                    else if (item.Posicion == "17")
                                    {
                                        PhotoConvert17 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible17 = true;
                                        }
                                    }
                                    else if (item.Posicion == "18")
                                    {
                                        PhotoConvert18 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible18 = true;
                                        }
                                    }
                                    else if (item.Posicion == "19")
                                    {
                                        PhotoConvert19 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible19 = true;
                                        }
                                    }
                                    else if (item.Posicion == "20")
                                    {
                                        PhotoConvert20 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible20 = true;
                                        }
                                    }
                                    else if (item.Posicion == "21")
                                    {
                                        PhotoConvert21 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible21 = true;
                                        }
                                    }
                                    else if (item.Posicion == "22")
                                    {
                                        PhotoConvert22 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible22 = true;
                                        }
                                    }
                                    else if (item.Posicion == "23")
                                    {
                                        PhotoConvert23 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible23 = true;
                                        }
                                    }
                                    else if (item.Posicion == "24")
                                    {
                                        PhotoConvert24 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible24 = true;
                                        }
                                    }
                                    else if (item.Posicion == "25")
                                    {
                                        PhotoConvert25 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible25 = true;
                                        }
                                    }
                                    else if (item.Posicion == "26")
                                    {
                                        PhotoConvert26 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible26 = true;
                                        }
                                    }
                                    else if (item.Posicion == "27")
                                    {
                                        PhotoConvert27 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible27 = true;
                                        }
                                    }
                                    else if (item.Posicion == "28")
                                    {
                                        PhotoConvert28 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible28 = true;
                                        }
                                    }
                                    else if (item.Posicion == "29")
                                    {
                                        PhotoConvert29 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible29 = true;
                                        }
                                    }
                                    else if (item.Posicion == "30")
                                    {
                                        PhotoConvert30 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible30 = true;
                                        }
                                    }
                                    else if (item.Posicion == "31")
                                    {
                                        PhotoConvert31 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible31 = true;
                                        }
                                    }
                                    else if (item.Posicion == "32")
                                    {
                                        PhotoConvert32 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible32 = true;
                                        }
                                    }
                                    else if (item.Posicion == "33")
                                    {
                                        PhotoConvert33 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible33 = true;
                                        }
                                    }
                                    else if (item.Posicion == "34")
                                    {
                                        PhotoConvert34 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible34 = true;
                                        }
                                    }
                                    else if (item.Posicion == "35")
                                    {
                                        PhotoConvert35 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible35 = true;
                                        }
                                    }
                                    else if (item.Posicion == "36")
                                    {
                                        PhotoConvert36 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible36 = true;
                                        }
                                    }
                                    else if (item.Posicion == "37")
                                    {
                                        PhotoConvert37 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible37 = true;
                                        }
                                    }
                                    else if (item.Posicion == "38")
                                    {
                                        PhotoConvert38 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible38 = true;
                                        }
                                    }
                                    else if (item.Posicion == "39")
                                    {
                                        PhotoConvert39 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible39 = true;
                                        }
                                    }
                                    else if (item.Posicion == "40")
                                    {
                                        PhotoConvert40 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible40 = true;
                                        }
                                    }
                                    else if (item.Posicion == "41")
                                    {
                                        PhotoConvert41 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible41 = true;
                                        }
                                    }
                                    else if (item.Posicion == "42")
                                    {
                                        PhotoConvert42 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible42 = true;
                                        }
                                    }
                                    else if (item.Posicion == "43")
                                    {
                                        PhotoConvert43 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible43 = true;
                                        }
                                    }
                                    else if (item.Posicion == "44")
                                    {
                                        PhotoConvert44 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible44 = true;
                                        }
                                    }
                                    else if (item.Posicion == "45")
                                    {
                                        PhotoConvert45 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible45 = true;
                                        }
                                    }
                                    else if (item.Posicion == "46")
                                    {
                                        PhotoConvert46 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible46 = true;
                                        }
                                    }
                                    else if (item.Posicion == "47")
                                    {
                                        PhotoConvert47 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible47 = true;
                                        }
                                    }
                                    else if (item.Posicion == "48")
                                    {
                                        PhotoConvert48 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible48 = true;
                                        }
                                    }
                                    else if (item.Posicion == "49")
                                    {
                                        PhotoConvert49 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible49 = true;
                                        }
                                    }
                                    else if (item.Posicion == "50")
                                    {
                                        PhotoConvert50 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible50 = true;
                                        }
                                    }
                                    else if (item.Posicion == "51")
                                    {
                                        PhotoConvert51 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible51 = true;
                                        }
                                    }
                                    else if (item.Posicion == "52")
                                    {
                                        PhotoConvert52 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible52 = true;
                                        }
                                    }
                                    else if (item.Posicion == "53")
                                    {
                                        PhotoConvert53 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible53 = true;
                                        }
                                    }
                                    else if (item.Posicion == "54")
                                    {
                                        PhotoConvert54 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible54 = true;
                                        }
                                    }
                                    else if (item.Posicion == "55")
                                    {
                                        PhotoConvert55 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible55 = true;
                                        }
                                    }
                                    else if (item.Posicion == "56")
                                    {
                                        PhotoConvert56 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible56 = true;
                                        }
                                    }
                                    else if (item.Posicion == "57")
                                    {
                                        PhotoConvert57 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible57 = true;
                                        }
                                    }
                                    else if (item.Posicion == "58")
                                    {
                                        PhotoConvert58 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible58 = true;
                                        }
                                    }
                                    else if (item.Posicion == "59")
                                    {
                                        PhotoConvert59 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible59 = true;
                                        }
                                    }
                                    else if (item.Posicion == "60")
                                    {
                                        // Last branch of the chain. A row that reaches here
                                        // without matching only counts if it was the first row,
                                        // through DetailSalas.
                                        PhotoConvert60 = ImageConvert.ConvertToBase(item.Icono);
                                        if (item.Estado == "1")
                                        {
                                            IsVisible60 = true;
                                        }
                                    }
                                    #endregion
                                }
                            }

                        }
                        else
                        {
                            // Seat map null or empty: Detail still gets the first detail row.
                            // DetailSalas stays as the empty model set at the start, and the seat
                            // slots keep whatever an earlier load left.
                            Detail = _detailResponse;
                        }
                    }
                }
                // Reached on every path that does not throw, including a null or empty first
                // response.
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
            }
            catch (Exception)
            {
                // Only a generic message is shown and the exception itself is discarded. Nothing
                // retries the load; a new load happens only through a seat booking or a new
                // instance.
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                App.MessageError("No se pudo conectar con el servicio");
            }
        }

        /// <summary>
        /// Set once in the constructor and run with no parameter; it books the slot without
        /// choosing a seat.
        /// </summary>
        public ICommand ReservaClaseCommand { get; set; }
        /// <summary>
        /// Set once in the constructor. Invoking it while isEnabledLista is false sends nothing and
        /// shows nothing.
        /// </summary>
        public ICommand ReservaListaCommand { get; set; }
        /// <summary>
        /// Set once in the constructor. The view's CommandParameter must be a seat code in the form
        /// read by ReservaClaseCommandPosExecuted.
        /// </summary>
        public ICommand ReservaClaseCommandPos { get; set; }

        /// <summary>
        /// Books the slot with tipo_reserva=0 and no sector or ubicacion, for the stored id and
        /// date and the current user's Client and IdUser. On StatusCode 200 it disables the class
        /// button and shows the service's message as a success. Any other status shows that message
        /// as an error. It does not reload the screen, so the seat slots and the other flags stay
        /// as the last load left them.
        /// </summary>
        async void ReservaClaseCommandExecuted()
        {
            try
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogShow();

                DbContext dbContext = new DbContext();
                // The user is looked up again on each call, not cached from the load, so the
                // request always uses the user stored at the time of the call.
                var _user = dbContext.GetUsuario();
                ServiceClient client = new ServiceClient();
                // One endpoint serves all three commands, which differ only in tipo_reserva and in
                // the sector and ubicacion values added by the seat booking. StatusCode and
                // Mensaje are the only fields read from the result.
                var response = await client.GetListAllWithParam<ResponseMessage>(Configuration.BaseUrl, "pnl/spapp/wsturnero_reserva_x_fecha" + "?client=" + _user.Client + "&id=" + IDDetail + "&socio=" + _user.IdUser + "&fecha=" + TurnoFecha + "&tipo_reserva=0");
                // The dialog is hidden before the response is inspected. If the response is null,
                // the StatusCode access throws, and the catch hides the dialog a second time and
                // shows an error.
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                if (response.StatusCode==200)
                {
                    // Only IsEnabled is cleared. IsVisible keeps its value, so the button stays
                    // shown but is disabled.
                    IsEnabled = false;
                    App.MessageSuccess(response.Mensaje);
                }
                else
                {
                    // For any status other than 200, the service's own Mensaje is shown and
                    // nothing changes; the user can try again.
                    App.MessageError(response.Mensaje);
                }
            }
            catch (Exception)
            {
                DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                // The same generic text covers a failed call, a null response and a missing user,
                // so these cases look alike on screen.
                App.MessageError("No se pudo conectar con el servicio");
            }
        }

        /// <summary>
        /// Books one seat. codigo is the view's CommandParameter as text. Its first character is
        /// sent as sector, the second is skipped, and everything from the third on is sent as
        /// ubicacion. Worked case: "B-14" gives sector "B" and ubicacion "14", and the prompt shows
        /// "14". codigo must be non-null and at least two characters long; with exactly two,
        /// ubicacion is empty. These string steps run outside the try below.
        /// </summary>
        async void ReservaClaseCommandPosExecuted(object codigo)
        {
            string cod = codigo.ToString();

            // The user must confirm first. DisplayAlert returns true only for the Confirmar
            // button, and with Cancelar nothing is sent and nothing reloads.
            if (await Application.Current.MainPage.DisplayAlert("Reserva", "Usted esta por reservar la ubicacion: "+ cod.Substring(2), "Confirmar", "Cancelar"))
            {
                try
                {
                    // The dialog is shown only after confirmation, so it is never open while the
                    // prompt is on screen.
                    DependencyService.Get<IProgressDialog>().ProgressDialogShow();

                    DbContext dbContext = new DbContext();
                    var _user = dbContext.GetUsuario();
                    ServiceClient client = new ServiceClient();
                    // Same endpoint and tipo_reserva=0 as the plain class booking, with sector and
                    // ubicacion cut from cod as described above and sent without encoding.
                    var response = await client.GetListAllWithParam<ResponseMessage>(Configuration.BaseUrl, "pnl/spapp/wsturnero_reserva_x_fecha" + "?client=" + _user.Client + "&id=" + IDDetail + "&socio=" + _user.IdUser + "&fecha=" + TurnoFecha + "&tipo_reserva=0&sector=" + cod.Substring(0, 1) + "&ubicacion=" + cod.Substring(2) + "");
                    DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                    if (response.StatusCode == 200)
                    {
                        // A seat booking also disables the plain booking action, the same way
                        // ReservaClaseCommandExecuted does on success.
                        IsEnabled = false;
                        App.MessageSuccess(response.Mensaje);
                    }
                    else
                    {
                        // On a non-200 status the reload below still runs, so the screen shows the
                        // service's current seat map after the error message.
                        App.MessageError(response.Mensaje);
                    }
                }
                catch (Exception)
                {
                    // A null response or a failed call reaches here, and execution then falls
                    // through to the reload.
                    DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                    App.MessageError("No se pudo conectar con el servicio");
                }
                // Runs after success, error status or exception alike and shows the progress
                // dialog again. It is not awaited, so this method returns while the reload is in
                // progress. The reload clears DetailSalas and reapplies icons. Because it never
                // sets a seat flag to false, a seat already shown stays shown.
                LoadDetailTurnos(IDDetail);
            }          
        }

        /// <summary>
        /// Joins the waiting list with tipo_reserva=1 and no seat. It does nothing when
        /// isEnabledLista is false, which is the state unless the last load found Cupo "0", a
        /// ListaEspera other than "0" and no seat rows, and no earlier list request has succeeded.
        /// </summary>
        async void ReservaListaCommandExecuted()
        {
            // The guard comes before the dialog and the request, so an invocation while the flag
            // is false gives no feedback at all.
            if(isEnabledLista)
            {
                try
                {
                    DependencyService.Get<IProgressDialog>().ProgressDialogShow();

                    DbContext dbContext = new DbContext();
                    var _user = dbContext.GetUsuario();
                    ServiceClient client = new ServiceClient();
                    // The result is read as ResponseModel here, while both booking commands read
                    // ResponseMessage. In both cases only StatusCode and Mensaje are used.
                    var response = await client.GetListAllWithParam<ResponseModel>(Configuration.BaseUrl, "pnl/spapp/wsturnero_reserva_x_fecha" + "?client=" + _user.Client + "&id=" + IDDetail + "&socio=" + _user.IdUser + "&fecha=" + TurnoFecha + "&tipo_reserva=1");
                    DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                    if (response.StatusCode == 200)
                    {
                        // Success disables the waiting-list button; the screen is not reloaded.
                        IsEnabledLista = false;
                        App.MessageSuccess(response.Mensaje);
                    }
                    else
                    {
                        // On a non-200 status IsEnabledLista stays true, so the request can be
                        // sent again. The screen is not reloaded.
                        App.MessageError(response.Mensaje);
                    }
                }
                catch (Exception)
                {
                    // An exception also leaves IsEnabledLista true and IsVisibleLista unchanged,
                    // so another attempt is possible.
                    DependencyService.Get<IProgressDialog>().ProgressDialogHide();
                    App.MessageError("No se pudo conectar con el servicio");
                }
            }           
        }
    }
}
