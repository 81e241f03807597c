/*
 * Builds a fixed, in-memory catalogue of three categories of boats, each holding its own list of
 * products, for the chart to bind to. Categories fills itself in its constructor, so each new
 * instance is a fresh copy of the same data, with LastUpdated computed from the current date.
 * Category and Product raise PropertyChanged from a setter only when the new value differs from
 * the stored one. Category also derives its stock and order totals by summing over its products on
 * every read; these totals are what the main chart uses.
 */
using System;
using System.Linq;
using System.ComponentModel;
using Telerik.Windows.Data;

namespace _03_Binding_ToolTip
{
    /// <summary>
    /// A collection of Category items that populates itself on construction; callers get the whole
    /// catalogue just by creating an instance.
    /// </summary>
    public class Categories : ObservableItemCollection<Category>
    {
        /// <summary>
        /// Adds three categories, in order, with seven, three and three products.
        /// </summary>
        public Categories()
        {
            // Kayak category: its products sum to 413 in stock and 89 on order
            // (230+25+50+26+5+65+12 and 20+22+11+8+3+2+23).
            Add(new Category
            {
                CategoryName = "Kayak",
                Products = new ObservableItemCollection<Product>
                  {
                    new Product()
                        {
                              // Each product's LastUpdated is today's local date moved back one
                              // month; AddMonths keeps the day of month unless it falls past the
                              // end of the earlier month, in which case it becomes that month's
                              // last day.
                              ProductName= "Beginner Kayak",
                              OnOrder= 20,
                              InStock = 230,
                              Number ="KB001",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/kayak",
                              Cost =750.0,
                        },
                    new Product()
                        {
                              ProductName= "Adventurer Kayak", 
                              OnOrder= 22,
                              InStock = 25,
                              Number ="KA3871",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/kayak",
                              Cost =895.0,
                        },
                    new Product()
                        {
                              ProductName= "Two Person Kayak", 
                              OnOrder= 11,
                              InStock = 50,
                              Number ="KA3888",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/kayak",
                              Cost =1200.0,
                        },
                    new Product()
                        {
                              ProductName= "Inflatable Kayak", 
                              OnOrder= 8, 
                              InStock = 26,
                              Number ="KF567",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/kayak",
                              Cost =120.0,
                        },
                    new Product()
                        {
                              ProductName= "Fishing Kayak", 
                              OnOrder= 3,
                              InStock = 5,
                              Number ="KFF5551",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/kayak",
                              Cost =560.0,
                        },
                    new Product()
                        {
                              ProductName= "Folding Kayak", 
                              OnOrder= 2,
                              InStock = 65,
                              Number ="KFL2348",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/kayak",
                              Cost =623.0,
                        },
                    new Product()
                        {
                              ProductName= "Kodiak Ocean-Going", 
                              OnOrder= 23,
                              InStock = 12,
                              Number ="KC561",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/kayak",
                              Cost =995.0,
                        }
                  }
            });
            // Dinghy category: 95+141+55 gives 291 in stock, and 44+1+1 gives 46 on order.
            Add(new Category
            {
                CategoryName = "Dinghy",
                Products = new ObservableItemCollection<Product>
                  {
                    new Product()
                        {
                              // The dinghy products repeat the kayak pattern with their own
                              // numbers and link.
                              ProductName= "Pea-Pod",
                              OnOrder= 44, 
                              InStock = 95,
                              Number ="PP001",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1),
                              InfoLink = "http://en.wikipedia.org/wiki/dinghy",
                              Cost =745.0,
                        },
                    new Product()
                        {
                              ProductName= "Fisherman",
                              OnOrder= 1, 
                              InStock = 141,
                              Number ="FS3871",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/dinghy",
                              Cost =656.0,
                        },
                    new Product()
                        {
                              ProductName= "Coastie", 
                              OnOrder= 1, 
                              InStock = 55,
                              Number ="CC561",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/dinghy",
                              Cost =499.0,
                        },
                  }
            });
            // Canoe category: 120+200+60 gives 380 in stock, and 1+1+0 gives 2 on order.
            Add(new Category
            {
                CategoryName = "Canoe",
                Products = new ObservableItemCollection<Product>
                  {
                    new Product()
                        {
                              // Portage Basic below has OnOrder 0, so a zero value is part of the
                              // sample data.
                              ProductName= "Maine Deep River", 
                              OnOrder= 1, 
                              InStock = 120,
                              Number ="MD001",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/canoe",
                              Cost =688.0,
                        },
                    new Product()
                        {
                              ProductName= "Colorado Trek",
                              OnOrder= 1, 
                              InStock = 200,
                              Number ="CT3871",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/canoe",
                              Cost =785.0,
                        },
                    new Product()
                        {
                              ProductName= "Portage Basic",
                              OnOrder= 0, 
                              InStock = 60,
                              Number ="PB561",
                              Discontinued = false, 
                              LastUpdated = DateTime.Today.AddMonths(-1), 
                              InfoLink = "http://en.wikipedia.org/wiki/canoe",
                              Cost =500.0,
                        },
                  }
            });
        }
    }

    /// <summary>
    /// One named group of products that reports its own property changes and exposes totals derived
    /// from its products.
    /// </summary>
    public class Category : INotifyPropertyChanged
    {
        #region member fields
        /// <summary>
        /// Backing fields; they are only written through the property setters, so each change goes
        /// through the notification check.
        /// </summary>
        private string _categoryName;
        private ObservableItemCollection<Product> _products;
        #endregion member fields
        #region public properties
        /// <summary>
        /// Setting the same string again (compared by value) raises no event.
        /// </summary>
        public string CategoryName
        {
            get { return _categoryName; }
            set
            {
                if (_categoryName != value)
                {
                    _categoryName = value;
                    OnPropertyChanged("CategoryName");
                }
            }
        }
        /// <summary>
        /// Replacing the collection raises only "Products"; TotalInStock and TotalOnOrder get no
        /// notification of their own.
        /// </summary>
        public ObservableItemCollection<Product> Products
        {
            get { return _products; }
            set
            {
                if (_products != value)
                {
                    _products = value;
                    OnPropertyChanged("Products");
                }
            }
        }
        /// <summary>
        /// Summed over the current products on each read, so it always reflects the latest InStock
        /// values, e.g. 413 for the kayak category. If Products is null, the Sum call throws
        /// ArgumentNullException.
        /// </summary>
        public int TotalInStock { get { return _products.Sum(p => p.InStock); } }
        /// <summary>
        /// Same scheme as TotalInStock but over OnOrder; the canoe category gives 2.
        /// </summary>
        public int TotalOnOrder { get { return _products.Sum(p => p.OnOrder); } }
        #endregion public properties

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Raised by the setters with the name of the property that changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Shared by every setter; the null check skips the call when nothing has subscribed.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion
    }

    /// <summary>
    /// A single catalogue item whose properties each raise PropertyChanged under their own name
    /// when the value really changes.
    /// </summary>
    public class Product : INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields for the properties below; none of them has validation, so any value,
        /// including negative stock or cost, is accepted.
        /// </summary>
        private string _productName;
        private string _number;
        private int _inStock;
        private int _onOrder;
        private bool _discontinued;
        private double _cost;
        private DateTime _lastUpdated;
        private string _infoLink;

        /// <summary>
        /// Each setter below follows the same rule: compare, store, then notify with the property's
        /// own name.
        /// </summary>
        public string ProductName
        {
            get { return _productName; }
            set
            {
                if (_productName != value)
                {
                    _productName = value;
                    OnPropertyChanged("ProductName");
                }
            }
        }
        public string Number
        {
            get { return _number; }
            set
            {
                if (_number != value)
                {
                    _number = value;
                    OnPropertyChanged("Number");
                }
            }
        }
        /// <summary>
        /// Read by Category.TotalInStock when it sums a category.
        /// </summary>
        public int InStock
        {
            get { return _inStock; }
            set
            {
                if (_inStock != value)
                {
                    _inStock = value;
                    OnPropertyChanged("InStock");
                }
            }
        }
        /// <summary>
        /// Read by Category.TotalOnOrder when it sums a category.
        /// </summary>
        public int OnOrder
        {
            get { return _onOrder; }
            set
            {
                if (_onOrder != value)
                {
                    _onOrder = value;
                    OnPropertyChanged("OnOrder");
                }
            }
        }
        public bool Discontinued
        {
            get { return _discontinued; }
            set
            {
                if (_discontinued != value)
                {
                    _discontinued = value;
                    OnPropertyChanged("Discontinued");
                }
            }
        }
        public double Cost
        {
            get { return _cost; }
            set
            {
                // With double comparison, assigning NaN always counts as a change, because NaN is
                // never equal to itself.
                if (_cost != value)
                {
                    _cost = value;
                    OnPropertyChanged("Cost");
                }
            }
        }
        /// <summary>
        /// DateTime comparison here covers both the date and the time of day.
        /// </summary>
        public DateTime LastUpdated
        {
            get { return _lastUpdated; }
            set
            {
                if (_lastUpdated != value)
                {
                    _lastUpdated = value;
                    OnPropertyChanged("LastUpdated");
                }
            }
        }
        public string InfoLink
        {
            get { return _infoLink; }
            set
            {
                if (_infoLink != value)
                {
                    _infoLink = value;
                    OnPropertyChanged("InfoLink");
                }
            }
        }

        #region INotifyPropertyChanged Members
        /// <summary>
        /// Same pattern as in Category, scoped to one product.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Invokes the handlers only when at least one is attached.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        #endregion

    }
}
